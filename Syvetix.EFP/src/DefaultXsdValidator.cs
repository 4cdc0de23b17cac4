/*
 * Serves the listed spec IDs by passing the e-file and schema zip straight to the shared schema
 * validation, without changing its results.
 */
using Syvetix.EFP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

namespace Syvetix.EFP
{
    public class DefaultXsdValidator : IEFPXsdValidator
    {
        readonly List<int> supportedSpecs = new List<int>
        {
            154,
            183,
            186,
            19,
            148,
            1250,
            1307,
            1458
        };

        public bool SupportsSpec(int specID)
        {
            return this.supportedSpecs.Contains(specID);
        }

        /// <summary>
        /// specID is not used, so every supported spec gets identical validation.
        /// </summary>
        public List<EFPError> ValidateFile(int specID, byte[] efile, byte[] validationSchemasZipFile)
        {
            return EFPXsdValidationHelper.PerformDefaultValidation(efile, validationSchemasZipFile);
        }
    }
}
