using System.Collections.Generic;
using System.Text;

namespace Syvetix.EFP
{
    //ID 218 required the support of running multiple smaller files submissions encapsulated within one big one
    //ID 225 required the support of running multiple smaller files submissions encapsulated within one big one
    public class Nine4xXsdValidator : IEFPXsdValidator
    {
        /// <summary>
        /// Specs 218 and 225 hold several XML documents joined together. Each is validated on its
        /// own.
        /// </summary>
        public bool SupportsSpec(int specID)
        {
            return specID == 218
                || specID == 225;
        }

        public List<EFPError> ValidateFile(int specID, byte[] efile, byte[] validationSchemasZipFile)
        {
            List<string> fileContentsList = new List<string>();
            // Decoding as ASCII turns non-ASCII bytes into '?', so content is changed before
            // validation.
            var fileString = Encoding.ASCII.GetString(efile);
            int xmlHeaderFound = 0;
            while (fileString.Contains("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"))
            {
                // The search starts at index 1 so the header at the front of the current remainder
                // isn't found again. Each piece runs from one exact UTF-8 header up to the next.
                // Text before the first header becomes its own piece.
                xmlHeaderFound = fileString.IndexOf("<?xml version=\"1.0\" encoding=\"UTF-8\"?>", 1);
                if (xmlHeaderFound != -1)
                {
                    fileContentsList.Add(fileString.Substring(0, xmlHeaderFound));
                    fileString = fileString.Substring(xmlHeaderFound);
                }
                else
                {
                    // if there are no additional XML headers, break out and send consruct
                    fileContentsList.Add(fileString);
                    // Emptying the string ends the loop after the last document. A file with no
                    // exact header yields no pieces and no errors.
                    fileString = "";
                }
            }

            List<EFPError> errors = new List<EFPError>();

            foreach (var fileContent in fileContentsList)
            {
                var newErrors = EFPXsdValidationHelper.PerformDefaultValidation(Encoding.ASCII.GetBytes(fileContent), validationSchemasZipFile);

                if (newErrors.Count > 0)
                {
                    newErrors.ForEach(e => errors.Add(e));
                }
            }
            return errors;
        }
    }
}
