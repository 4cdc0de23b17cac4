/*
 * Picks a validator for a spec and performs the schema check that most validators share.
 * Validators are discovered once by reflection over this assembly and cached. The shared check
 * parses the e-file and builds a schema set from the .xsd entries of a zip. It turns every
 * validation message, or any exception, into an EFPError.
 */
using Syvetix.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Syvetix.EFP
{
    public class EFPXsdValidationHelper
    {
        static List<IEFPXsdValidator> _xsdValidators;

        /// <summary>
        /// Returns the first cached validator whose SupportsSpec accepts the ID, or null when none
        /// does; if two validators claim the same ID, the one earlier in the cache wins.
        /// </summary>
        public static IEFPXsdValidator GetXSDValidatorForSpec(int specID)
        {
            foreach (IEFPXsdValidator xsdValidator in XsdValidators)
            {
                if (xsdValidator.SupportsSpec(specID))
                    return xsdValidator;
            }

            return null;
        }

        static private List<IEFPXsdValidator> XsdValidators
        {
            get
            {
                if (_xsdValidators == null)
                {
                    _xsdValidators = new List<IEFPXsdValidator>();

                    Type iValidatorType = typeof(IEFPXsdValidator);

                    // Each class in this assembly that implements IEFPXsdValidator is created
                    // through its parameterless constructor and kept for the life of the process.
                    foreach (var t in Assembly.GetExecutingAssembly().GetTypes()
                                              .Where(t => iValidatorType.IsAssignableFrom(t) && t.IsClass))
                    {
                        _xsdValidators.Add((IEFPXsdValidator)Activator.CreateInstance(t));
                    }
                }

                return _xsdValidators;
            }
        }

        public static List<EFPError> PerformDefaultValidation(byte[] efile, byte[] validationSchemasZipFile)
        {
            List<EFPError> performValidationExceptions = new List<EFPError>();
            string bnc;
            try
            {
                using (var memoryStream = new MemoryStream(efile))
                using (var xmlReader = new XmlTextReader(memoryStream) { XmlResolver = null })
                {
                    var doc = XDocument.Load(xmlReader);
                    
                    var schemaset = new XmlSchemaSet();
                    // The first BusinessNameControlTxt element in the IRS efile namespace, if
                    // present, is attached as companyName to every validation error; when it is
                    // absent, bnc stays null.
                    var businessNameControlElement = doc.Descendants((XNamespace)"http://www.irs.gov/efile" + "BusinessNameControlTxt").FirstOrDefault();
                    bnc = null;
                    if(businessNameControlElement != null)
                    {
                        bnc = businessNameControlElement.Value;
                    }

                    foreach (var zippedSchema in ZipUtils.UnzipFiles(validationSchemasZipFile))
                    {
                        using (var zippedSchemaStream = new MemoryStream(zippedSchema.Value))
                        {
                            // some zips may contain other non .xsd files so ignore them
                            if ((zippedSchemaStream.Length == 0) ||
                                (!zippedSchema.Key.EndsWith(".xsd")))
                                continue;

                            // XmlSchema.Read with a null handler throws on a malformed schema,
                            // which lands in the catch below.
                            var schema = XmlSchema.Read(zippedSchemaStream, null);
                            schema.SourceUri = zippedSchema.Key;
                            schemaset.Add(schema);
                        }
                    }

                    // The handler receives warnings and errors alike and records each with Error
                    // severity and the "Validation error: " prefix.
                    doc.Validate(schemaset, (s, a) =>
                    {
                        performValidationExceptions.Add(new EFPError("Validation error: " + a.Message,
                            EFPErrorType.Validation,
                            EFPErrorSeverity.Error,
                            companyName: bnc,
                            code: EFPErrorCode.FORM_SCHEMA_VALIDATION_ERROR));
                    });
                }

                // An undeclared efile Return element is dropped from the results; if that message
                // occurred twice, SingleOrDefault would throw and the catch would add the overall
                // error.
                if (performValidationExceptions.Any(r => r.Message == "Validation error: The 'http://www.irs.gov/efile:Return' element is not declared."))
                {
                    EFPError errorToRemove = performValidationExceptions.SingleOrDefault(r => r.Message == "Validation error: The 'http://www.irs.gov/efile:Return' element is not declared.");
                    performValidationExceptions.Remove(errorToRemove);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as unreadable XML or an unreadable schema, adds one overall
                // error carrying the exception text, while errors gathered before the throw stay
                // in the list.
                performValidationExceptions.Add(new EFPError(
                    "Overall Validation error: An Unexpected error occurred while validating your efile: " + ex.ToString(),
                    EFPErrorType.Validation,
                    EFPErrorSeverity.Error,
                    code: EFPErrorCode.FORM_SCHEMA_VALIDATION_ERROR));
            }

            return performValidationExceptions;
        }
    }
}
