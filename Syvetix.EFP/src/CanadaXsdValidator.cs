/*
 * Runs the shared schema validation for three spec IDs, then rewrites each resulting message
 * through a table that maps a regex pattern to replacement text. It then drops any result whose
 * final message repeats an earlier one. The replacement table is created lazily on first use and
 * is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Schema;

namespace Syvetix.EFP
{
    public class CanadaXsdValidator : IEFPXsdValidator
    {
        private static Dictionary<string, string> _regexErrors;

        public bool SupportsSpec(int specID)
        {
            return specID == 470
                   || specID == 471
                   || specID == 472;
        }

        public List<EFPError> ValidateFile(int specID, byte[] efile, byte[] validationSchemasZipFile)
        {
            var results = EFPXsdValidationHelper.PerformDefaultValidation(efile, validationSchemasZipFile);
            var formattedResults = new List<EFPError>();
            var foundErrors = new List<string>();
            foreach (var validationResult in results) // reformat errors where applicable to more useful verbage
            {
                // Every pattern is tried in turn, and each later pattern is matched against the
                // message as already rewritten by an earlier one, so table order matters.
                foreach (KeyValuePair<string, string> errorTuple in RegexErrors)
                {
                    var match = Regex.Match(validationResult.Message, errorTuple.Key);
                    if (match.Success) // if we have a failure 
                    {
                        if (match.Captures.Count == 1) // if we have a captured argument, we'll inject that into our replacement error
                        {
                            // The text of capture group 1 fills the replacement's {0} placeholder,
                            // and the EFPError returned by the helper is changed in place.
                            validationResult.Message = string.Format(errorTuple.Value, match.Result("$1"));
                        }
                        else // if we don't have a captured argument, just use what is in the replacement error message
                        {
                            validationResult.Message = errorTuple.Value;
                        }
                    }
                    
                }
                
                // Duplicates are judged after rewriting, so two different schema messages mapped
                // to the same replacement collapse into one result; the first in helper order is
                // kept.
                if (foundErrors.Contains(validationResult.Message) == false)
                {
                    foundErrors.Add(validationResult.Message);
                    formattedResults.Add(validationResult);
                }
            }

            return formattedResults;
        }

        

        static private Dictionary<string, string> RegexErrors
        {
            get
            {
                if (_regexErrors == null)
                {
                    _regexErrors = new Dictionary<string, string>();
                }
                return _regexErrors;
            }
        }
    }
}
