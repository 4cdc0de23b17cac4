/*
 * Deserializes a 1095-C or 1095-B transmittal XML file and the acknowledgement XML returned for
 * it, then reports the acknowledgement's errors by file, by company and by employee record, with
 * readable company and person names. Each constructor sets TaxYear and the C/B flag, parses the
 * acknowledgement into a single Twenty20 acknowledgement type, and parses the submission into the
 * schema type for that year. For C files in 2020 and 2019 it falls back one year when the expected
 * type yields no 1094 detail. Every lookup method switches on TaxYear and the flag, casts the
 * stored object back to its year's type, and matches the acknowledgement's '|'-separated Item keys
 * against SubmissionId and RecordId values in the submission.
 */
using Syvetix.EFP.Acknowledgements.Twenty20;
using Syvetix.EFP.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Xml.Serialization;


namespace Syvetix.EFP.XsdObjects
{
    /// <summary>
    /// All state is set while a constructor runs, and the public methods only read it afterwards.
    /// One instance can therefore be queried repeatedly, through any of its error methods and in
    /// any order, without changing its results.
    /// </summary>
    public class IRS1095AckParser
    {

        /// <summary>
        /// Typed as object because its concrete type depends on TaxYear and on the fallback in
        /// Init. For "2020" it may be a Twenty20 or a Twenty19 C type, and for "2019" a Twenty19 or
        /// a Twenty18 C type. Readers test it with 'as' before use.
        /// </summary>
        private object SubmissionObject1095C { get; set; }
        /// <summary>
        /// Set only when the C/B flag is false. No fallback is ever tried for B files, so this
        /// object's type always comes from the namespace named after TaxYear.
        /// </summary>
        private object SubmissionObject1095B { get; set; }
        /// <summary>
        /// Holds the acknowledgement after GetAcknowledgementObject has converted it to the
        /// Twenty20 type, whichever year's schema actually parsed it. Every error method can
        /// therefore work with this one type.
        /// </summary>
        private FormBCTrnsmtSubmissionDtlType acknowledgementObject { get; set; }
        /// <summary>
        /// Used as the key of every switch in the class. Only "2016" through "2020" are handled,
        /// and any other value, including null, reaches a default case that throws.
        /// </summary>
        private string TaxYear { get; set; }
        /// <summary>
        /// Selects the C or the B branch in every lookup. It starts true and is overwritten by Init
        /// or by the byte-array constructor, so it always agrees with which submission object was
        /// filled.
        /// </summary>
        private bool IAm10945C = true;
        /// <summary>
        /// Only entries whose ItemElementName appears in this list have their Item copied as the
        /// identifier in AcknowledgementErrors. Entries keyed by any other element get an empty
        /// identifier.
        /// </summary>
        private List<string> keyFieldNames = new List<string>
        {
            "UniqueSubmissionId",
            "UniqueRecordId"
        };

        /// <summary>
        /// Loads the submission and acknowledgement files for the given submission from the
        /// database and passes them to Init. Any failure is rethrown wrapped, with the original
        /// kept as the inner exception. This covers a missing file kind (where First throws), a
        /// database error, and a parse error.
        /// </summary>
        public IRS1095AckParser(int submissionID, string submissionType)
        {
            try
            {
                using (EFPServerDataContext dataContext = new EFPServerDataContext())
                {
                    // Orders by FileDateUTC descending before First, so when several
                    // acknowledgements are stored, the newest one is parsed. ToList runs the query
                    // before First picks the element.
                    var ack = dataContext.GetSubmissionFiles(submissionID, "Acknowledgement").OrderByDescending(A => A.FileDateUTC).ToList().First();
                    // The EFile query has no ordering, so when several EFile rows exist, whichever
                    // comes back first is used.
                    var eFile = dataContext.GetSubmissionFiles(submissionID, "EFile").ToList().First();
                    // SingleOrDefault yields null when no row has this ID and throws when more
                    // than one does.
                    var Submission = dataContext.Submissions.Where(s => s.SubmissionID == submissionID).SingleOrDefault();
                    // A missing submission or ReportingDate leaves TaxYear null, and Init's switch
                    // then falls to its default and throws. For example, a ReportingDate anywhere
                    // in 2019 gives "2019".
                    TaxYear = Submission?.ReportingDate?.Year.ToString();
                    // The stored file bytes are copied into arrays, and Init runs while the data
                    // context is still open.
                    Init(submissionType, eFile.FileBytes.ToArray(), ack.FileBytes.ToArray());
                }
            }
            catch (Exception x)
            {
                // Wrapping means callers see one exception type from this constructor, whatever
                // failed inside it.
                throw new Exception("Something went wrong deserializeing the sub / ack Files. See Inner Exception for the origional exception details", x);
            }
        }

        /// <summary>
        /// Takes file bytes supplied by the caller instead of reading the database, and
        /// submissionID is not read in the body. The year is formatted from the int, so 2018
        /// becomes "2018" and matches Init's cases.
        /// </summary>
        public IRS1095AckParser(int submissionID, string submissionType, byte[] subFileBytes, byte[] ackFileBytes, int reportingYear)
        {
            try
            {
                // TaxYear must be set before Init, because Init switches on it to choose the
                // schema.
                TaxYear = reportingYear.ToString();
                Init(submissionType, subFileBytes, ackFileBytes);
            }
            catch (Exception x)
            {
                // As with the database constructor, every failure is rethrown with the original as
                // inner exception.
                throw new Exception("Something went wrong deserializeing the sub / ack Files in TFC. See Inner Exception.", x);
            }
        }
        /// <summary>
        /// Parses the acknowledgement first, so a bad acknowledgement throws before the submission
        /// type is even checked. It then accepts only "1095-C" or "1095-B" and deserializes the
        /// submission with the schema type for TaxYear, setting the C/B flag to match the type it
        /// filled.
        /// </summary>
        private void Init(string pSubmissionType, byte[] sub, byte[] ack)
        {
            // The stream is kept in a local variable so the fallback branches can rewind it and
            // parse the same bytes again.
            MemoryStream subStream = new MemoryStream(sub);
            XmlSerializer ser = null;
            // The acknowledgement does not depend on the submission type, so it is parsed before
            // the branch on pSubmissionType.
            acknowledgementObject = GetAcknowledgementObject(ack);
            if (pSubmissionType == "1095-C" || pSubmissionType == "1095-B")
            {
                switch (TaxYear)
                {
                    case "2020":
                        if (pSubmissionType == "1095-C")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType));
                            SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                            // An empty Form1094CUpstreamDetail list after parsing as Twenty20 is
                            // taken as the sign that the file follows the previous year's schema.
                            // The bytes are then parsed again as the Twenty19 type, and
                            // SubmissionObject1095C ends up holding that type instead.
                            if((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Count == 0)
                            {
                                // The first Deserialize left the position at the end of the
                                // stream. Without this rewind the second parse would start at the
                                // end instead of at the first byte.
                                subStream.Position = 0;
                                ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType));
                                SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                            }
                            // Each branch sets the flag itself, so the flag always matches the
                            // object that was filled.
                            IAm10945C = true;

                            // Leaves the switch once the C object is set, so the B check below
                            // runs only for B submissions.
                            break;
                        }
                        if (pSubmissionType == "1095-B")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty20.Form109495BTrnsmtUpstreamType));
                            SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty20.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                            // False makes every later lookup read SubmissionObject1095B.
                            IAm10945C = false;
                            break;
                        }

                        break;
                    case "2019":
                        if (pSubmissionType == "1095-C")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType));
                            SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                            //issue here, because if the intial container is correct but there is no data in the 1094 detail, then
                            //it needs to try the lower version and see
                            if ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Count == 0)
                            {
                                // The same rewind as in the 2020 branch, so the Twenty18
                                // serializer reads from the first byte.
                                subStream.Position = 0;
                                ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType));
                                SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                            }
                            // The flag is true whether the object ended up as the Twenty19 or the
                            // Twenty18 type. Readers tell the two apart by casting.
                            IAm10945C = true;
                            break;
                        }
                        if (pSubmissionType == "1095-B")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty19.Form109495BTrnsmtUpstreamType));
                            SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty19.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                            IAm10945C = false;
                            break;
                        }

                        break;
                    // For 2018 and earlier years no fallback is tried, and an empty detail list is
                    // kept as parsed.
                    case "2018":
                        if (pSubmissionType == "1095-C")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType));
                            SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                            IAm10945C = true;
                            break;
                        }
                        if (pSubmissionType == "1095-B")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty18.Form109495BTrnsmtUpstreamType));
                            SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty18.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                            IAm10945C = false;
                            break;
                        }

                        break;
                    case "2017":
                        if (pSubmissionType == "1095-C")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty17.Form109495CTransmittalUpstreamType));
                            SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty17.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                            IAm10945C = true;
                            break;
                        }
                        if (pSubmissionType == "1095-B")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty17.Form109495BTrnsmtUpstreamType));
                            SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty17.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                            IAm10945C = false;
                            break;
                        }

                        break;
                    case "2016":
                        if (pSubmissionType == "1095-C")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty16.Form109495CTransmittalUpstreamType));
                            SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty16.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                            IAm10945C = true;
                            break;
                        }
                        if (pSubmissionType == "1095-B")
                        {
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty16.Form109495BTrnsmtUpstreamType));
                            SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty16.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                            IAm10945C = false;
                            break;
                        }

                        break;
                    // A null TaxYear also lands here, because a string switch matches no case
                    // label for null.
                    default:
                        throw new Exception("Unexpected tax year in Init");

                }
            }
            else
            {
                // Any other submission type string, including null, is rejected before any
                // submission parsing happens.
                throw new Exception("This dosent look like any type of 10945BC file. I can only parse those right now.");
            }
        }

        /// <summary>
        /// Tries the acknowledgement schemas from Twenty20 down to Twenty16, moving to the next
        /// older one only while ACATransmitterSubmissionDetail comes back empty. Whatever was
        /// parsed last is kept in o. For example, a file that only the Twenty18 type fills parses
        /// empty as Twenty20 and as Twenty19, then filled as Twenty18, and the chain stops there.
        /// If all five schemas come back empty, the Twenty16 object is used.
        /// </summary>
        private FormBCTrnsmtSubmissionDtlType GetAcknowledgementObject(byte[] ack)
        {
            FormBCTrnsmtSubmissionDtlType ackObject = null;
            // The using block disposes the stream after the conversion at the end, once no parse
            // needs it anymore.
            using (MemoryStream memStream = new MemoryStream(ack))
            {
                Object o = null;
                // The unqualified type name resolves to the Twenty20 acknowledgement namespace
                // through the using directive at the top of the file.
                XmlSerializer ser2020 = new XmlSerializer(typeof(FormBCTrnsmtSubmissionDtlType));
                FormBCTrnsmtSubmissionDtlType acknowLedgeMent2020 = (FormBCTrnsmtSubmissionDtlType)ser2020.Deserialize(memStream);
                o = acknowLedgeMent2020;
                // Only an empty list moves the chain on. A non-empty Twenty20 result skips every
                // older parse.
                if (acknowLedgeMent2020.ACATransmitterSubmissionDetail.Count == 0)
                {
                    XmlSerializer ser2019 = new XmlSerializer(typeof(Syvetix.EFP.Acknowledgements.Twenty19.FormBCTrnsmtSubmissionDtlType));
                    // Each older attempt rewinds the stream first, because the previous
                    // Deserialize consumed it.
                    memStream.Seek(0, SeekOrigin.Begin);
                    Syvetix.EFP.Acknowledgements.Twenty19.FormBCTrnsmtSubmissionDtlType ACKnowledgement2019 = (Syvetix.EFP.Acknowledgements.Twenty19.FormBCTrnsmtSubmissionDtlType)ser2019.Deserialize(memStream);
                    o = ACKnowledgement2019;
                    //check if there is no data in the model
                    if (ACKnowledgement2019.ACATransmitterSubmissionDetail.Count == 0)
                    {
                        //yes - There is no data in the model, sub up to the previous year that has data 
                        XmlSerializer ser2018 = new XmlSerializer(typeof(Syvetix.EFP.Acknowledgements.Twenty18.FormBCTrnsmtSubmissionDtlType));
                        memStream.Seek(0, SeekOrigin.Begin);
                        Syvetix.EFP.Acknowledgements.Twenty18.FormBCTrnsmtSubmissionDtlType ACKnowledgement2018 = (Syvetix.EFP.Acknowledgements.Twenty18.FormBCTrnsmtSubmissionDtlType)ser2018.Deserialize(memStream);
                        o = ACKnowledgement2018;
                        //check if there is no data in the model 
                        if (ACKnowledgement2018.ACATransmitterSubmissionDetail.Count == 0)
                        {
                            // The rewind comes before the serializer is built here, unlike the
                            // earlier steps. Building a serializer does not touch the stream, so
                            // the order makes no difference.
                            memStream.Seek(0, SeekOrigin.Begin);
                            //yes - There is no data in the model, sub up to the previous year that has data 
                            XmlSerializer ser2017 = new XmlSerializer(typeof(Syvetix.EFP.Acknowledgements.Twenty17.FormBCTrnsmtSubmissionDtlType));
                            Syvetix.EFP.Acknowledgements.Twenty17.FormBCTrnsmtSubmissionDtlType ACKnowledgement2017 = (Syvetix.EFP.Acknowledgements.Twenty17.FormBCTrnsmtSubmissionDtlType)ser2017.Deserialize(memStream);
                            o = ACKnowledgement2017;
                            //check if there is no data in the model 
                            if (ACKnowledgement2017.ACATransmitterSubmissionDetail.Count == 0)
                            {
                                // The Twenty16 attempt is the last one, and its result is kept
                                // even if its detail list is also empty.
                                memStream.Seek(0, SeekOrigin.Begin);
                                //yes - There is no data in the model, sub up to the previous year that has data 
                                XmlSerializer ser2016 = new XmlSerializer(typeof(Syvetix.EFP.Acknowledgements.Twenty16.FormBCTrnsmtSubmissionDtlType));
                                Syvetix.EFP.Acknowledgements.Twenty16.FormBCTrnsmtSubmissionDtlType ACKnowledgement2016 = (Syvetix.EFP.Acknowledgements.Twenty16.FormBCTrnsmtSubmissionDtlType)ser2016.Deserialize(memStream);
                                o = ACKnowledgement2016;
                            }
                        }
                    }
                }
                //grab the correct one, serialize it to json, and deserialize to 2 0 2 0 type
                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
                // The JSON round trip converts whichever year's object was chosen into the
                // Twenty20 type, matching values by property name. MaxJsonLength is raised to
                // int.MaxValue so that a large acknowledgement does not exceed the serializer's
                // length limit.
                var s = javaScriptSerializer.Serialize(o);
                ackObject=javaScriptSerializer.Deserialize<Syvetix.EFP.Acknowledgements.Twenty20.FormBCTrnsmtSubmissionDtlType>(s);
            }
            // Always the Twenty20 type, so acknowledgementObject never needs a cast anywhere in
            // the class.
            return ackObject;
        }


        /// <summary>
        /// Use this constructor if you want to consume a SubmissionViewer from getSubmissions
        /// </summary>
        public IRS1095AckParser(Syvetix.EFP.Data.EFPServer.SubmissionViewer submission) : this(submission.SubmissionID, submission.AtlasType)
        { }

        /// <summary>
        /// Builds from a recent-filings row, using its SubType as the submission type that Init
        /// compares with "1095-C" and "1095-B".
        /// </summary>
        public IRS1095AckParser(Syvetix.EFP.Data.EFPServer.GetRecentSubmittedFilingsResult submission) : this(submission.SubmissionID, submission.SubType)
        { }


        //intended to compile uses typed bytes files, userful in TFC scenarios
        public IRS1095AckParser(byte[] subBytes, byte[] ackBytes, bool is1095C, string taxYear)
        {
            // Unlike Init, this takes the C/B choice as a flag and checks no type string; false
            // selects the B schemas. Exceptions are not wrapped here. The stream handling and the
            // per-year C fallbacks match those in Init.
            IAm10945C = is1095C;
            TaxYear = taxYear;

            MemoryStream subStream = new MemoryStream(subBytes);
            XmlSerializer ser = null;
            // The acknowledgement is parsed before the submission, as in Init. A bad
            // acknowledgement therefore throws before the submission bytes are read.
            acknowledgementObject = GetAcknowledgementObject(ackBytes);
            switch(TaxYear)
            {
                case "2020":
                    if (IAm10945C)
                    {
                        ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType));
                        SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                        // The same fallback as in Init: an empty 1094 detail list after parsing as
                        // Twenty20 leads to a reparse as Twenty19.
                        if ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Count == 0)
                        {
                            // The rewind is needed because the first Deserialize left the stream
                            // at its end.
                            subStream.Position = 0;
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType));
                            SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                        }
                        break;
                    }
                    // Reached only when the flag is false, since the C branch above ends with a
                    // break.
                    ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty20.Form109495BTrnsmtUpstreamType));
                    SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty20.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                    break;
                case "2019":
                    if (IAm10945C)
                    {
                        ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType));
                        SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                        if ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Count == 0)
                        {
                            subStream.Position = 0;
                            ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType));
                            SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                        }
                        break;
                    }
                    ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty19.Form109495BTrnsmtUpstreamType));
                    SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty19.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                    
                    break;
                case "2018":
                    if (IAm10945C)
                    {
                        ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType));
                        SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                        break;
                    }
                    ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty18.Form109495BTrnsmtUpstreamType));
                    SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty18.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                    break;
                case "2017":
                    if (IAm10945C)
                    {
                        ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty17.Form109495CTransmittalUpstreamType));
                        SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty17.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                        break;
                    }
                    ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty17.Form109495BTrnsmtUpstreamType));
                    SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty17.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                    break;
                case "2016":
                    if (IAm10945C)
                    {
                        ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.C.Twenty16.Form109495CTransmittalUpstreamType));
                        SubmissionObject1095C = (Syvetix.EFP.Submissions.C.Twenty16.Form109495CTransmittalUpstreamType)ser.Deserialize(subStream);
                        break;
                    }
                    ser = new XmlSerializer(typeof(Syvetix.EFP.Submissions.B.Twenty16.Form109495BTrnsmtUpstreamType));
                    SubmissionObject1095B = (Syvetix.EFP.Submissions.B.Twenty16.Form109495BTrnsmtUpstreamType)ser.Deserialize(subStream);
                    break;
                default:
                    // Any year string outside "2016" to "2020", including null, throws here with
                    // no wrapping.
                    throw new Exception("Unexpected tax year in IRS1095AckParser constructor");

            }
        }


        /// <summary>
        /// Produces one line per acknowledgement entry that has at least one error message, using
        /// only that entry's first message. With an Item key, the line is the name from
        /// GetFriendlyRecordName followed by " - " and the text. Without one, it is the bare text.
        /// Entries with a null or empty ErrorMessageDetail add nothing.
        /// </summary>
        public List<String> GetAckErrors()
        {
            List<String> returnList = new List<String>();
            // ToList copies the detail list before the loop, and each element is typed as
            // TransmitterErrorDetailGrpType.
            foreach (var acaTrans in acknowledgementObject.ACATransmitterSubmissionDetail.ToList<TransmitterErrorDetailGrpType>())
            {
                if (acaTrans.ErrorMessageDetail != null && acaTrans.ErrorMessageDetail.Count > 0 && acaTrans.Item != null)
                {
                    // For a key that GetFriendlyRecordName cannot classify, the name is empty, and
                    // the line starts with " - ".
                    returnList.Add(GetFriendlyRecordName(acaTrans.Item) + " - " + (acaTrans.ErrorMessageDetail.First<ErrorMessageDetailType>()).ErrorMessageTxt);
                }
                else if (acaTrans.ErrorMessageDetail != null && acaTrans.ErrorMessageDetail.Count > 0 && acaTrans.Item == null)
                {
                    returnList.Add(acaTrans.ErrorMessageDetail.First<ErrorMessageDetailType>().ErrorMessageTxt);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Resolves an Item key to a display name by counting its '|' characters. Two means a
        /// person record, with the middle part as the company SubmissionId and the last part as the
        /// RecordId. One means a company, with the last part as its SubmissionId. Any other count
        /// returns an empty string. For example, "A|7|15" returns record 15 of company 7 as first
        /// name, space, last name, and "A|7" returns company 7's BusinessNameLine1Txt. First throws
        /// when no company or record matches.
        /// </summary>
        private string GetFriendlyRecordName(string Item)
        {
            string returnString = string.Empty;
            // The two counts exclude each other, so at most one of the two blocks below runs for
            // any key.
            if (Item.Count((char x) => x == '|') == 2)
            {
                // For "A|7|15", RecordID is "15" and CompanyID is "7". The first part is not used.
                string RecordID = Item.Split('|').Last();
                string CompanyID = Item.Split('|').ElementAt(1);
                switch (TaxYear)
                {
                    case "2020":
                        if (IAm10945C)
                        {
                            // A 2020 C file may have fallen back to the Twenty19 type in the
                            // constructor, so the cast decides which branch reads the object.
                            if (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType != null)
                            {
                                // Finds the first 1094 detail whose SubmissionId equals CompanyID,
                                // then the first 1095 detail within it whose RecordId equals
                                // RecordID, and reads the employee's name from it.
                                Syvetix.EFP.Submissions.C.Twenty20.Form1095CUpstreamDetailType form1095CUpstreamDetail = ((((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType>()).Form1095CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty20.Form1095CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty20.Form1095CUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.C.Twenty20.Form1095CUpstreamDetailType>();
                                returnString = form1095CUpstreamDetail.EmployeeInfoGrp.OtherCompletePersonName.PersonFirstNm + " " + form1095CUpstreamDetail.EmployeeInfoGrp.OtherCompletePersonName.PersonLastNm;
                            }
                            else
                            {
                                // The fallback case, where the object was parsed as the Twenty19
                                // type although TaxYear is "2020".
                                Syvetix.EFP.Submissions.C.Twenty19.Form1095CUpstreamDetailType form1095CUpstreamDetail2019 = ((((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>()).Form1095CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty19.Form1095CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty19.Form1095CUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.C.Twenty19.Form1095CUpstreamDetailType>();
                                returnString = form1095CUpstreamDetail2019.EmployeeInfoGrp.OtherCompletePersonName.PersonFirstNm + " " + form1095CUpstreamDetail2019.EmployeeInfoGrp.OtherCompletePersonName.PersonLastNm;
                            }
                            break;
                        }
                        else
                        {
                            // For B files, the responsible individual's Item may hold a type other
                            // than OtherCompletePersonNameType. In that case the cast yields null
                            // and the returned name stays empty.
                            Syvetix.EFP.Submissions.B.Twenty20.OtherCompletePersonNameType otherCompletePersonNameType = ((((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty20.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType>()).Form1095BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty20.Form1095BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty20.Form1095BUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.B.Twenty20.Form1095BUpstreamDetailType>().ResponsibleIndividualGrp.Item as Syvetix.EFP.Submissions.B.Twenty20.OtherCompletePersonNameType;
                            if (otherCompletePersonNameType != null)
                            {
                                // Joins first and last name with one space, so a missing part
                                // leaves a leading or trailing space.
                                returnString = ((otherCompletePersonNameType != null) ? otherCompletePersonNameType.PersonFirstNm : null) + " " + ((otherCompletePersonNameType != null) ? otherCompletePersonNameType.PersonLastNm : null);
                            }
                            break;
                        }
                    case "2019":
                        if (IAm10945C)
                        {
                            // A 2019 C file may hold the Twenty18 type after the constructor's
                            // fallback, so the cast picks the branch.
                            if (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType != null)
                            {
                                Syvetix.EFP.Submissions.C.Twenty19.Form1095CUpstreamDetailType form1095CUpstreamDetailType = ((((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>()).Form1095CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty19.Form1095CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty19.Form1095CUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.C.Twenty19.Form1095CUpstreamDetailType>();
                                returnString = form1095CUpstreamDetailType.EmployeeInfoGrp.OtherCompletePersonName.PersonFirstNm + " " + form1095CUpstreamDetailType.EmployeeInfoGrp.OtherCompletePersonName.PersonLastNm;
                            }
                            else
                            {
                                Syvetix.EFP.Submissions.C.Twenty18.Form1095CUpstreamDetailType form1095CUpstreamDetailType2018 = ((((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>()).Form1095CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty18.Form1095CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty18.Form1095CUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.C.Twenty18.Form1095CUpstreamDetailType>();
                                returnString = form1095CUpstreamDetailType2018.EmployeeInfoGrp.OtherCompletePersonName.PersonFirstNm + " " + form1095CUpstreamDetailType2018.EmployeeInfoGrp.OtherCompletePersonName.PersonLastNm;
                            }
                            break;
                        }
                        else
                        {
                            Syvetix.EFP.Submissions.B.Twenty19.OtherCompletePersonNameType otherCompletePersonNameType2 = ((((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty19.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType>()).Form1095BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty19.Form1095BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty19.Form1095BUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.B.Twenty19.Form1095BUpstreamDetailType>().ResponsibleIndividualGrp.Item as Syvetix.EFP.Submissions.B.Twenty19.OtherCompletePersonNameType;
                            if (otherCompletePersonNameType2 != null)
                            {
                                returnString = ((otherCompletePersonNameType2 != null) ? otherCompletePersonNameType2.PersonFirstNm : null) + " " + ((otherCompletePersonNameType2 != null) ? otherCompletePersonNameType2.PersonLastNm : null);
                            }
                            break;
                        }
                    case "2018":
                        if (IAm10945C)
                        {
                            // For 2018 and earlier years there is no fallback, so the cast to the
                            // year's own type is used directly.
                            Syvetix.EFP.Submissions.C.Twenty18.Form1095CUpstreamDetailType form1095CUpstreamDetailType2 = ((((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>()).Form1095CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty18.Form1095CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty18.Form1095CUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.C.Twenty18.Form1095CUpstreamDetailType>();
                            returnString = form1095CUpstreamDetailType2.EmployeeInfoGrp.OtherCompletePersonName.PersonFirstNm + " " + form1095CUpstreamDetailType2.EmployeeInfoGrp.OtherCompletePersonName.PersonLastNm;
                            break;
                        }
                        else
                        {
                            Syvetix.EFP.Submissions.B.Twenty18.OtherCompletePersonNameType otherCompletePersonNameType3 = ((((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty18.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType>()).Form1095BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty18.Form1095BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty18.Form1095BUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.B.Twenty18.Form1095BUpstreamDetailType>().ResponsibleIndividualGrp.Item as Syvetix.EFP.Submissions.B.Twenty18.OtherCompletePersonNameType;
                            if (otherCompletePersonNameType3 != null)
                            {
                                returnString = ((otherCompletePersonNameType3 != null) ? otherCompletePersonNameType3.PersonFirstNm : null) + " " + ((otherCompletePersonNameType3 != null) ? otherCompletePersonNameType3.PersonLastNm : null);
                            }
                            break;
                        }
                    case "2017":
                        if (IAm10945C)
                        {
                            Syvetix.EFP.Submissions.C.Twenty17.Form1095CUpstreamDetailType form1095CUpstreamDetailType3 = ((((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty17.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType>()).Form1095CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty17.Form1095CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty17.Form1095CUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.C.Twenty17.Form1095CUpstreamDetailType>();
                            returnString = form1095CUpstreamDetailType3.EmployeeInfoGrp.OtherCompletePersonName.PersonFirstNm + " " + form1095CUpstreamDetailType3.EmployeeInfoGrp.OtherCompletePersonName.PersonLastNm;
                            break;
                        }
                        else
                        {
                            Syvetix.EFP.Submissions.B.Twenty17.OtherCompletePersonNameType otherCompletePersonNameType4 = ((((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty17.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType>()).Form1095BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty17.Form1095BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty17.Form1095BUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.B.Twenty17.Form1095BUpstreamDetailType>().ResponsibleIndividualGrp.Item as Syvetix.EFP.Submissions.B.Twenty17.OtherCompletePersonNameType;
                            if (otherCompletePersonNameType4 != null)
                            {
                                returnString = ((otherCompletePersonNameType4 != null) ? otherCompletePersonNameType4.PersonFirstNm : null) + " " + ((otherCompletePersonNameType4 != null) ? otherCompletePersonNameType4.PersonLastNm : null);
                            }
                            break;
                        }
                    case "2016":
                        if (IAm10945C)
                        {
                            Syvetix.EFP.Submissions.C.Twenty16.Form1095CUpstreamDetailType form1095CUpstreamDetailType4 = ((((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty16.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType>()).Form1095CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty16.Form1095CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty16.Form1095CUpstreamDetailType e) => e.RecordId == RecordID)).First<Syvetix.EFP.Submissions.C.Twenty16.Form1095CUpstreamDetailType>();
                            returnString = form1095CUpstreamDetailType4.EmployeeInfoGrp.OtherCompletePersonName.PersonFirstNm + " " + form1095CUpstreamDetailType4.EmployeeInfoGrp.OtherCompletePersonName.PersonLastNm;
                            break;
                        }
                        else
                        {
                            // The 2016 B schema exposes ResponsibleIndividualName directly, so
                            // this branch needs no cast of an Item.
                            Syvetix.EFP.Submissions.B.Twenty16.Form1095BUpstreamDetailType form1095BUpstreamDetailType = (((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty16.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType>()).Form1095BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty16.Form1095BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty16.Form1095BUpstreamDetailType E) => E.RecordId == RecordID).First<Syvetix.EFP.Submissions.B.Twenty16.Form1095BUpstreamDetailType>();
                            returnString = form1095BUpstreamDetailType.ResponsibleIndividualGrp.ResponsibleIndividualName.PersonFirstNm + " " + form1095BUpstreamDetailType.ResponsibleIndividualGrp.ResponsibleIndividualName.PersonLastNm;
                            break;
                        }
                    default:
                        // Reached for a year outside "2016" to "2020", even though the key itself
                        // was well formed.
                        throw new Exception("Unexpected tax year in EE GetFriendlyRecordName");
                }
            }
            // Company keys such as "A|7" take this path, and CompanyID is then the part after the
            // single '|'.
            if (Item.Count((char x) => x == '|') == 1)
            {
                string CompanyID = Item.Split('|').Last();
                switch (TaxYear)
                {
                    case "2020":
                        if (IAm10945C)
                        {
                            // The same type test as in the person branch, because a 2020 C object
                            // may be the Twenty19 type.
                            if (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType != null)
                            {
                                // Returns only the first line of the employer's business name from
                                // the matching 1094 C detail.
                                returnString = ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType>().EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                            }
                            else
                            {
                                returnString = ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>().EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                            }
                        }
                        else
                        {
                            // In B files, BusinessName sits directly on the 1094 detail rather
                            // than under an employer group.
                            returnString = ((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty20.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType>().BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    case "2019":
                        if (IAm10945C)
                        {
                            if (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType != null)
                            {
                                returnString = ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>().EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                            }
                            else
                            {
                                // The fallback case, for a 2019 C file that was parsed with the
                                // Twenty18 schema.
                                returnString = ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>().EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                            }
                        }
                        else
                        {
                            returnString = ((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty19.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType>().BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    case "2018":
                        if (IAm10945C)
                        {
                            returnString = ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>().EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                        }
                        else
                        {
                            returnString = ((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty18.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType>().BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    case "2017":
                        if (IAm10945C)
                        {
                            returnString = ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty17.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType>().EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                        }
                        else
                        {
                            returnString = ((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty17.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType>().BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    case "2016":
                        if (IAm10945C)
                        {
                            returnString = ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty16.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType>().EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                        }
                        else
                        {
                            returnString = ((SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty16.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType c) => c.SubmissionId == CompanyID)).First<Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType>().BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    default:
                        // Reached only for a one-'|' key whose year is not handled.
                        throw new Exception("Unexpected tax year in company GetFriendlyRecordName");
                }
            }
            // Stays empty when the key has neither one nor two '|' characters.
            return returnString;
        }

        /// <summary>
        /// Reads the status from the first acknowledgement entry only, and First throws if there
        /// are no entries. The enum name is returned unchanged, except "AcceptedwithErrors", which
        /// becomes "Accepted With Errors".
        /// </summary>
        public string GetFriendlyStatusCode()
        {
            string result = acknowledgementObject.ACATransmitterSubmissionDetail.First().SubmissionLevelStatusCd.ToString();
            if (result == "AcceptedwithErrors")
            {
                return "Accepted With Errors";
            }
            return result;
        }
        /// <summary>
        /// Splits the acknowledgement into file-level messages, taken from entries with no Item,
        /// and one company container per distinct company ID found in the Item keys. Company IDs
        /// keep first-seen order. For example, the keys "A|7|15", "A|3" and "A|7|16" give
        /// containers for company 7 and then company 3.
        /// </summary>
        public Ten95FileErrorContainer GetFileAckErrorContainer()
        {
            Ten95FileErrorContainer fileAckContainer = new Ten95FileErrorContainer();
            var errorDetails = (acknowledgementObject.ACATransmitterSubmissionDetail).ToList();
            List<string> companyIDContainer = new List<string>();
            string CompanyID;
            foreach (TransmitterErrorDetailGrpType acaTrans in errorDetails)
            {
                // Entries with no Item key belong to the file as a whole, so every one of their
                // messages is added, not just the first.
                if (acaTrans.Item == null)
                {
                    foreach(ErrorMessageDetailType e in acaTrans.ErrorMessageDetail)
                        fileAckContainer.FileLevelErrors.Add(e.ErrorMessageTxt);
                    continue;
                }
                // Both person keys and company keys map to their company here. A company therefore
                // gets a container even when only its employees have errors.
                CompanyID = GetCompanyIDFromUniqueSubmissionId(acaTrans.Item);
                // The Contains check keeps each company once, however many of its entries carry
                // errors.
                if (!companyIDContainer.Contains(CompanyID))
                {
                    companyIDContainer.Add(CompanyID);
                }
            }
            foreach(string compID in companyIDContainer)
            {
                // Each company container is built once per ID, and gathers both that company's own
                // errors and its employees' errors.
                Ten95CompanyErrorContainer compErrorContainer = GetErrorContainerFromCompanyID(compID);
                fileAckContainer.CompanyErrors.Add(compErrorContainer);
            }
            return fileAckContainer;
        }

        /// <summary>
        /// Fills a company container from the submission's 1094 detail whose SubmissionId equals
        /// compID, then attaches the company's own error entries and its employees' errors. The
        /// record number comes from Int32.Parse, so a non-numeric SubmissionId throws
        /// FormatException. First throws when no detail matches.
        /// </summary>
        private Ten95CompanyErrorContainer GetErrorContainerFromCompanyID(string compID)
        {
            Ten95CompanyErrorContainer comp= new Ten95CompanyErrorContainer();
            switch (TaxYear)
            {
                case "2020":
                    {
                        if (IAm10945C)
                        {
                            // Checks which C type the constructor stored for 2020, since the
                            // fallback may have produced the Twenty19 type.
                            if (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType != null)
                            {
                                Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType comp2020 = (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty20.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType C) => C.SubmissionId == compID).First<Syvetix.EFP.Submissions.C.Twenty20.Form1094CUpstreamDetailType>();
                                // The record number is the company's SubmissionId read as an int,
                                // e.g. "7" becomes 7.
                                comp.CompanyRecordNumber = Int32.Parse(comp2020.SubmissionId);
                                comp.CompanyName = comp2020.EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                            }
                            else
                            {
                                Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType comp2019 = (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType C) => C.SubmissionId == compID).First<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>();
                                comp.CompanyRecordNumber = Int32.Parse(comp2019.SubmissionId);
                                comp.CompanyName = comp2019.EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                            }
                        }
                        else
                        {
                            Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType comp2020b = (SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty20.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType B) => B.SubmissionId == compID).First<Syvetix.EFP.Submissions.B.Twenty20.Form1094BUpstreamDetailType>();
                            comp.CompanyRecordNumber = Int32.Parse(comp2020b.SubmissionId);
                            // B files keep BusinessName directly on the 1094 detail, not under
                            // EmployerInformationGrp.
                            comp.CompanyName = comp2020b.BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    }
                case "2019":
                    {
                        if (IAm10945C)
                        {
                            // For 2019, a C file may hold the Twenty18 type after the fallback.
                            if ((SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType) != null)
                            {
                                Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType comp2019 = (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty19.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType C) => C.SubmissionId == compID).First<Syvetix.EFP.Submissions.C.Twenty19.Form1094CUpstreamDetailType>();
                                comp.CompanyRecordNumber = Int32.Parse(comp2019.SubmissionId);
                                comp.CompanyName = comp2019.EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                            }
                            else
                            {
                                Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType comp2018 = (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType C) => C.SubmissionId == compID).First<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>();
                                comp.CompanyRecordNumber = Int32.Parse(comp2018.SubmissionId);
                                comp.CompanyName = comp2018.EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                            }
                        }
                        else
                        {
                            Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType comp2019B = (SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty19.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType B) => B.SubmissionId == compID).First<Syvetix.EFP.Submissions.B.Twenty19.Form1094BUpstreamDetailType>();
                            comp.CompanyRecordNumber = Int32.Parse(comp2019B.SubmissionId);
                            comp.CompanyName = comp2019B.BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    }
                
                case "2018":
                    {
                        if (IAm10945C)
                        {
                            Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType comp2018 = (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty18.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType C) => C.SubmissionId == compID).First<Syvetix.EFP.Submissions.C.Twenty18.Form1094CUpstreamDetailType>();
                            comp.CompanyRecordNumber = Int32.Parse(comp2018.SubmissionId);
                            comp.CompanyName = comp2018.EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                        }
                        else
                        {
                            Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType comp2018B = (SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty18.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType B) => B.SubmissionId == compID).First<Syvetix.EFP.Submissions.B.Twenty18.Form1094BUpstreamDetailType>();
                            comp.CompanyRecordNumber = Int32.Parse(comp2018B.SubmissionId);
                            comp.CompanyName = comp2018B.BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    }
                case "2017":
                    {
                        if (IAm10945C)
                        {
                            Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType comp2017 = (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty17.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType C) => C.SubmissionId == compID).First<Syvetix.EFP.Submissions.C.Twenty17.Form1094CUpstreamDetailType>();
                            comp.CompanyRecordNumber = Int32.Parse(comp2017.SubmissionId);
                            comp.CompanyName = comp2017.EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                        }
                        else
                        {
                            Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType comp2017B = (SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty17.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType B) => B.SubmissionId == compID).First<Syvetix.EFP.Submissions.B.Twenty17.Form1094BUpstreamDetailType>();
                            comp.CompanyRecordNumber = Int32.Parse(comp2017B.SubmissionId);
                            comp.CompanyName = comp2017B.BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    }
                case "2016":
                    {
                        if (IAm10945C)
                        {
                            Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType comp2016 = (SubmissionObject1095C as Syvetix.EFP.Submissions.C.Twenty16.Form109495CTransmittalUpstreamType).Form1094CUpstreamDetail.Where<Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType>((Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType C) => C.SubmissionId == compID).First<Syvetix.EFP.Submissions.C.Twenty16.Form1094CUpstreamDetailType>();
                            comp.CompanyRecordNumber = Int32.Parse(comp2016.SubmissionId);
                            comp.CompanyName = comp2016.EmployerInformationGrp.BusinessName.BusinessNameLine1Txt;
                        }
                        else
                        {
                            Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType comp2016B = (SubmissionObject1095B as Syvetix.EFP.Submissions.B.Twenty16.Form109495BTrnsmtUpstreamType).Form1094BUpstreamDetail.Where<Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType>((Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType B) => B.SubmissionId == compID).First<Syvetix.EFP.Submissions.B.Twenty16.Form1094BUpstreamDetailType>();
                            comp.CompanyRecordNumber = Int32.Parse(comp2016B.SubmissionId);
                            comp.CompanyName = comp2016B.BusinessName.BusinessNameLine1Txt;
                        }
                        break;
                    }
                default:
                    // Any year outside "2016" to "2020" throws before any errors are gathered.
                    throw new Exception("Unexpected tax year in GetErrorContainerFromCompanyID");

            }
            //got my ID I know its name, I need company lever error(s) if any, 
            // then I need records level error lists, 
            comp.CompanyErrors= GetCompanyLevelErrors(compID);
            // Company-level errors and employee-level errors are chosen by different key shapes:
            // one '|' for the company, two for its employees.
            comp.EmployeeErrors = GetEmployeeLevelErrors(compID);
            return comp;
        }
        /// <summary>
        /// Selects entries that have messages and a two-'|' key whose middle part equals compID,
        /// and emits one container per message. For example, key "A|7|15" with two messages, for
        /// compID "7", yields two containers with record number 15, the same person name, and each
        /// message's own text.
        /// </summary>
        private List<Ten95EmployeeErrorContainer> GetEmployeeLevelErrors(string compID)
        {
            List<Ten95EmployeeErrorContainer> employeeErrorList = new List<Ten95EmployeeErrorContainer>();
            // The conditions are evaluated left to right, so the '|' count is checked before
            // ElementAt(1) reads the middle part.
            foreach (TransmitterErrorDetailGrpType e in (Enumerable.Where<TransmitterErrorDetailGrpType>((IEnumerable<TransmitterErrorDetailGrpType>)acknowledgementObject.ACATransmitterSubmissionDetail, (Func<TransmitterErrorDetailGrpType, bool>)(C => C.ErrorMessageDetail != null && C.Item != null && C.Item.ToString().Count(x => x == '|') == 2 && C.Item.ToString().Split('|').ElementAt(1) == compID)).ToList() ))
            {
                foreach(ErrorMessageDetailType em in e.ErrorMessageDetail)
                {
                    Ten95EmployeeErrorContainer emc = new Ten95EmployeeErrorContainer();
                    // The record number is the last key part parsed as an int, so a non-numeric
                    // part throws FormatException.
                    emc.eERecordNumber = Int32.Parse(e.Item.Split('|').Last());
                    // The name lookup repeats for every message of the same entry, and each repeat
                    // returns the same name.
                    emc.employeeName = GetFriendlyRecordName(e.Item.ToString());
                    emc.employeeError = em.ErrorMessageTxt;
                    employeeErrorList.Add(emc);
                }
            }
            return employeeErrorList;
        }
        /// <summary>
        /// Returns the whole entries whose key has exactly one '|' and whose last part equals
        /// compID. For example, "A|7" matches compID "7", but "A|7|15" does not, because employee
        /// keys have two '|' characters. The messages inside each entry are not split out.
        /// </summary>
        private List<TransmitterErrorDetailGrpType> GetCompanyLevelErrors(string compID)
        {
            return (((acknowledgementObject.ACATransmitterSubmissionDetail.Where<TransmitterErrorDetailGrpType>(C => C.Item != null)).Where<TransmitterErrorDetailGrpType>(C => C.ErrorMessageDetail != null)).Where<TransmitterErrorDetailGrpType>(C => C.Item.ToString().Count(x => x == '|') == 1 && C.Item.ToString().Split('|').Last() == compID).ToList());
        }
        /// <summary>
        /// Uses the same split rule as GetFriendlyRecordName: the middle part for two '|'
        /// characters, the last part for one. Any other key, including one with no '|', gives the
        /// fixed string "NoCompanyIDFound".
        /// </summary>
        private string GetCompanyIDFromUniqueSubmissionId(string Item)
        {
            if (Item.Count(x => x == '|') == 2)
            {
                return Item.Split('|').ElementAt(1);
            }
            else if (Item.Count(x => x == '|') == 1)
            {
                return Item.Split('|').Last();
            }
            return "NoCompanyIDFound";
        }

        /// <summary>
        /// Flattens every message of every entry into its own AckErrorObject, tagged with the
        /// entry's key when that key is a submission or record ID. Unlike the other error methods,
        /// this one returns an empty list when the detail list is null.
        /// </summary>
        public List<AckErrorObject> AcknowledgementErrors()
        {
            List<AckErrorObject> returnList = new List<AckErrorObject>();
            if (acknowledgementObject.ACATransmitterSubmissionDetail != null)
            {
                foreach (var acaTrans in acknowledgementObject.ACATransmitterSubmissionDetail)
                {
                    string irsIdentifier = "";
                    // The element name's string form is compared with keyFieldNames. Entries keyed
                    // by any other element carry an empty identifier.
                    if (keyFieldNames.Contains(acaTrans.ItemElementName.ToString()))
                    {
                        irsIdentifier = acaTrans.Item.ToString();
                    }
                    // An entry with no messages adds nothing, even when it has a key.
                    if (acaTrans.ErrorMessageDetail != null)
                    {
                        foreach (var errorDetail in acaTrans.ErrorMessageDetail)
                        {
                            returnList.Add(new AckErrorObject(irsIdentifier, errorDetail));
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Wraps one error message together with the identifier of the entry it came from. Its
        /// properties turn null fields into empty strings, so callers get text for every field.
        /// </summary>
        public class AckErrorObject
        {
            private string irsRecordID = "";
            /// <summary>
            /// This default value is replaced by whatever the constructor receives.
            /// </summary>
            private ErrorMessageDetailType error = new ErrorMessageDetailType();

            public AckErrorObject(string irsRecordID, ErrorMessageDetailType error)
            {
                this.irsRecordID = irsRecordID;
                this.error = error;
            }

            /// <summary>
            /// Turns a three-part key into "Emp" followed by its last part, e.g. "A|7|15" gives
            /// "Emp15". Company keys such as "A|7", empty identifiers and any other values are
            /// returned unchanged.
            /// </summary>
            public string FriendlyEntityIdentifier
            {
                get
                {
                    if (irsRecordID.Contains("|"))
                    {
                        var parts = irsRecordID.Split('|');
                        // Only exactly three parts, which means two '|' characters, count as an
                        // employee record key.
                        if (parts.Length == 3)
                        {
                            return "Emp" + parts[2];
                        }
                    }
                    return irsRecordID;
                }
            }

            public string ErrorMessageCD
            {
                get
                {
                    // Returns the error code, or an empty string when the code is null.
                    return error.ErrorMessageCd ?? "";
                }
            }

            public string ErrorMessageTxt
            {
                get
                {
                    // Returns the message text, or an empty string when the text is null.
                    return error.ErrorMessageTxt ?? "";
                }
            }

            public string XPathContent
            {
                get
                {
                    // Returns the XPath content, or an empty string when it is null.
                    return error.XpathContent ?? "";
                }
            }
        }
    }
}
