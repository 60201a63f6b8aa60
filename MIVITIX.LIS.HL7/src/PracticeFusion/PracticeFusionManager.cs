/*
 * Turns a lab order into an HL7 v2.3 ORU^R01 result message and can save that message as a file.
 * GenerateHL7Message first calls GeneratePracticeFusionObject, which picks the order's released
 * tests and groups them under their top-level test with DivideTestsIntoGroups. It then builds one
 * OrderWithResults per group, holding OBX-ready Result items and notes, and adds patient and
 * provider data. GenerateORU then fills the NHapi MSH, PID, PV1, ORC/OBR, OBX and NTE segments
 * from that object and pipe-encodes it. WriteDocumentToDisk is separate: it takes the encoded
 * string and writes it to a uniquely named file under OutputPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NHapi.Model.V23.Message;
using NHapi.Model.V23.Segment;
using NHapi.Model.V23.Datatype;
using NHapi.Base.Parser;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Extensions;

using MIVITIX.Core.Shared.Enums;
using NHapi.Model.V23.Group;

namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// Holds only the output directory; message building is done by static methods that keep no
    /// shared state between calls.
    /// </summary>
    public class PracticeFusionManager
    {
        private const string encodingCharters = @"^~\&";


        private string _outputPath;

        /// <summary>
        /// The path is stored without checks; the directory is created later, on the first write.
        /// </summary>
        public PracticeFusionManager(string path)
        {
            OutputPath = path;
        }

        public string OutputPath { get => _outputPath; private set => _outputPath = value; }

        /// <summary>
        /// The intermediate object is disposed as soon as encoding returns, so only the encoded
        /// string leaves this method.
        /// </summary>
        public string GenerateHL7Message(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order lisOrder, string recievingFacility, Location location)
        {
            using(var oru = GeneratePracticeFusionObject(lisOrder, recievingFacility, location))
            {
                return GenerateORU(oru);
            }
        }

        /// <summary>
        /// The encoder separates segments with a carriage return, so splitting on '\r' and using
        /// AppendLine rewrites each segment to end with the platform newline instead.
        /// </summary>
        public void WriteDocumentToDisk(string message, string orderCode)
        {
            StringBuilder messageBuilder = new StringBuilder();
            foreach (var item in message.Split('\r'))
            {
                messageBuilder.AppendLine(item);
            }

            // Creates the directory when it is missing, so a new or deleted output folder does not
            // make the write fail.
            if (!Directory.Exists(OutputPath))
                Directory.CreateDirectory(OutputPath);

            string fileNameDate;
            string filePath;

            // The name is orderCode, a dash, the current clock time to milliseconds and ".hl7". If
            // that file already exists, the clock is read again until a free name appears, so an
            // existing file is never overwritten.
            do
            {
                fileNameDate = DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss.fff");
                fileNameDate = $"{orderCode}-{fileNameDate}.hl7";
                filePath = Path.Combine(OutputPath, fileNameDate);
            } while (File.Exists(filePath));

            using (var file = new StreamWriter(Path.Combine(OutputPath, fileNameDate)))
            {
                file.Write(messageBuilder.ToString());
            }
            messageBuilder.Clear();
        }

        /// <summary>
        /// Collects released tests, groups them, converts each group into an order with OBX results
        /// and notes, then wraps everything with patient, gender, race, address, phone and
        /// attending-provider data.
        /// </summary>
        static OrderPracticeFusion GeneratePracticeFusionObject(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order lisOrder, string recievingFacility, Location location)
        {
            // Order-type tests that carry a result of their own. They become placeholder OBX
            // entries rather than measured values.
            var parentOrderTests = lisOrder.Tests.Where(x => x.Released &&  x.Test.Type == TestType.Order && x.Test.ResultType != ResultType.NoResult).ToList();
            var parentOrderTestsIds = parentOrderTests.Select(x => x.Id).ToList();

            // An Order-type test whose ResultType is NoResult falls into this set, not the one
            // above. Union then removes any id that appears in both lists.
            var nonParentTestIds = lisOrder.Tests.Where(x => x.Released && (x.Test.Type == TestType.Single || x.Test.Type == TestType.Reflex || x.Test.Type == TestType.Calculated || x.Test.ResultType == ResultType.NoResult)).Select(x => x.Id).ToList();

            var testGroups = DivideTestsIntoGroups(lisOrder, parentOrderTestsIds.Union(nonParentTestIds));

            // Declared outside the group loop, so only the first qualifying Order-type test in the
            // whole message gets the ED entry. Every later one gets ST, even in other groups.
            bool firstResult = true;
            string codedResultCode = null;

            // Read once, so the whole message carries a single creation time.
            DateTime messageTime = DateTime.Now;
            var ordersWithResults = new List<OrderWithResults>();

            foreach (var testGroup in testGroups)
            {
                List<Result> results = new List<Result>();
                foreach (var test in testGroup.Value)
                {
                    // Order-type tests with a result produce a value-less entry built from LIS2HL7
                    // helpers; all other tests take the measured-result branch below.
                    if (test.Test.Type == TestType.Order && test.Test.ResultType != ResultType.NoResult)
                    {
                        var observationIdentifier = test.Test.GetObservationIdentifier();
                        var observationStatus = test.Status.GetObservationResultStatus();

                        if (firstResult)
                        {
                            firstResult = false;

                            Result result = new Result(ValueType.ED, observationIdentifier, string.Empty, observationStatus);
                            result.ObservationValue = LIS2HL7.GetObservationValue(codedResultCode);
                            result.ObservationDateTime = test.GetResultEnteredDate();
                            result.ProducerID = location.GetLabSiteInformation();
                            results.Add(result);
                        }
                        else
                        {
                            Result result = new Result(ValueType.ST, observationIdentifier, string.Empty, observationStatus);
                            result.ObservationValue = LIS2HL7.GetObservationValue();
                            result.ObservationDateTime = test.GetResultEnteredDate();
                            result.ProducerID = location.GetLabSiteInformation();
                            results.Add(result);
                        }
                    }
                    else if (test.GetResultRounded() != null)
                    {
                        var resultValueType = test.GetResultValueType();
                        Result result = new Result(resultValueType, test.Test.GetObservationIdentifier(), string.Empty, test.Status.GetObservationResultStatus());

                        result.ObservationValue = test.GetObservationValue();
                        result.Units = test.GetResultUnit();
                        result.UnitReferenceRange = LIS2HL7.GetResultUnitReferenceRange(test.ReferenceRange);
                        result.AbnormalFlags = LIS2HL7.GetFlag(test);
                        result.ObservationDateTime = test.GetResultEnteredDate();
                        result.ProducerID = location.GetLabSiteInformation();
                        // A result that fails IsValid is dropped silently, so a group can end up
                        // with fewer OBX entries than tests, or none.
                        if (result.IsValid())
                            results.Add(result);
                    }
                }

                var orderControl = OrderControl.RE;
                var responseFlag = ResponseFlag.D;
                // Falls back to the order date when there is no collection date. The release time
                // falls back the same way on the next line.
                var orderObservationTime = lisOrder.CollectionDate ?? lisOrder.OrderDate;
                var reportedTime = lisOrder.ReleasedDate ?? lisOrder.OrderDate;
                var orderStatus = lisOrder.GetOrderResultStatus(testGroup.Key.Test);
                // The ordering physician is the order's first listed physician, or null when the
                // list is empty. In that case FillInOBR writes no ordering provider.
                var orderWithResult = new OrderWithResults(orderControl, responseFlag, orderObservationTime, reportedTime, orderStatus, results, lisOrder.Physicians.FirstOrDefault())
                {
                    UniversalServiceId = testGroup.Key.Test.GetUniversalServiceId(),
                    FillerOrderNumber = lisOrder.CodeValue,
                    PlacerOrderNumber = testGroup.Key.PlacerOrderNumber ?? lisOrder.CodeValue,
                };

                // Splitting on both CR and LF with RemoveEmptyEntries makes "a\r\n\r\nb" yield two
                // notes, "a" and "b", regardless of line-ending style.
                if (string.IsNullOrEmpty(testGroup.Key.Test.ResultReportComments) == false)
                {
                    orderWithResult.Notes = testGroup.Key.Test.ResultReportComments.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                // For a panel, comments of its child tests of type Test are added after the
                // panel's own notes.
                if (testGroup.Key.Test.Type == TestType.Panel)
                {
                    var testComments = lisOrder.Tests.Where(x => x.ParentTestId == testGroup.Key.Id && x.Test.Type == TestType.Test && string.IsNullOrEmpty(x.Test.ResultReportComments) == false)
                        .SelectMany(x => x.Test.ResultReportComments.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                    foreach (var testComment in testComments)
                        orderWithResult.Notes.Add(testComment);
                }

                ordersWithResults.Add(orderWithResult);
            }

            testGroups.Clear();

            var patientName = lisOrder.Patient.GetPatientName();

            MIVITIX.Core.Domain.Data.Entities.OrderEntry.Physician attendingDr = null;
            // The attending provider is the physician of the first test, in Tests order, that has
            // one; it can differ from the ordering physician above.
            var physicianWithNPI = lisOrder.Tests.Select(x => x.Physician).Where(a => a != null).FirstOrDefault();
            attendingDr = physicianWithNPI;


            var oru = new OrderPracticeFusion(recievingFacility, messageTime, lisOrder.CodeValue, ProcessingID.P, patientName, ordersWithResults)
            {
                DOBPatient = lisOrder.PatientDOB(),
                PatientGender = lisOrder.PatientGender.GetPatientGender(),
                ExternalPatientID = lisOrder.PatientCode(),
                PatientRace = lisOrder.Patient.Race,
                PatientAddress = lisOrder.GetPatientAddress(),
                PatientPhoneNumber = lisOrder.Patient.Phone.FormatPatientPhone(),
                AttendingProvider = attendingDr.GetAttendingProvider()
            };

            return oru;
        }

        /// <summary>
        /// Maps each top-level test to the confirmed tests shown under it. Level 0 tests become
        /// their own key and first member. Level 1 tests go under their Parent(). Level 2 tests go
        /// under the parent of the test whose TestId equals their ParentTestId, two steps up.
        /// </summary>
        static Dictionary<M2MOrderTest, List<M2MOrderTest>> DivideTestsIntoGroups(Order lisOrder, IEnumerable<int> confirmedTestIds)
        {

            Dictionary<M2MOrderTest, List<M2MOrderTest>> results = new Dictionary<M2MOrderTest, List<M2MOrderTest>>();

            // Only tests whose id was passed in are placed; others are ignored, even if they are
            // children of a placed test.
            foreach (var test in lisOrder.Tests.Where(x => confirmedTestIds.Contains(x.Id)))
            {
                if (test.Level == 0)
                {
                    results[test] = new List<M2MOrderTest>() { test };
                }
                else if (test.Level == 1)
                {
                    if (!results.ContainsKey(test.Parent()))
                    {
                        results[test.Parent()] = new List<M2MOrderTest>();
                    }
                    results[test.Parent()].Add(test);
                }
                else if (test.Level == 2)
                {
                    // Single throws when no test, or more than one test, has a TestId matching
                    // this ParentTestId.
                    var panelTest = lisOrder.Tests.Single(x => x.TestId == test.ParentTestId).Parent();
                    if (!results.ContainsKey(panelTest))
                    {
                        results[panelTest] = new List<M2MOrderTest>();
                    }
                    results[panelTest].Add(test);
                }
            }

            return results;
        }

        /// <summary>
        /// Fills the segments in message order: MSH header, then PID and patient NTEs, PV1, and
        /// finally one ORC/OBR group per order with its OBX and NTE entries.
        /// </summary>
        static string GenerateORU(OrderPracticeFusion oru)
        {
            ORU_R01 message = new ORU_R01();
            var mshSegment = message.MSH;
            mshSegment.EncodingCharacters.Value = @"^~\&";

            mshSegment.ReceivingFacility.NamespaceID.Value = oru.ReceivingFacility;
            mshSegment.SendingApplication.NamespaceID.Value = @"testLIS";
            mshSegment.ReceivingApplication.NamespaceID.Value = "PF";

            // A time of 14:05:09.000 gives "...140509" and 14:05:09.250 gives "...140509.250". The
            // format has no other dot, so Replace only drops a zero fraction.
            mshSegment.DateTimeOfMessage.TimeOfAnEvent.Value = oru.MessageDateTime.ToString("yyyyMMddHHmmss.fff").Replace(".000", string.Empty);
            mshSegment.MessageControlID.Value = oru.MessageControlID;
            mshSegment.ProcessingID.ProcessingID.Value = oru.ProcessingID.ToString();
            // Processing mode is written only when the value is set.
            if (oru.ProcessingModeID != null)
                mshSegment.ProcessingID.ProcessingMode.Value = oru.ProcessingModeID.Value.ToString();

            ORU_R01_RESPONSE response = message.GetRESPONSE();

            ORU_R01_PATIENT patient = response.PATIENT;
            PID pidSegment = patient.PID;

            // A fresh GUID is generated on every call, as 32 upper-case hex digits with the
            // hyphens removed. Encoding the same order twice gives two different alternate IDs.
            pidSegment.GetAlternatePatientID(0).ID.Value = Guid.NewGuid().ToString().Replace("-", string.Empty).ToUpper();
            if (oru.ExternalPatientID != null)
                pidSegment.PatientIDExternalID.ID.Value = oru.ExternalPatientID;

            if (oru.PatientGender != null)
                pidSegment.Sex.Value = oru.PatientGender.ToString();


            Utilities.CopyXPN(pidSegment.GetPatientName(0), oru.PatientName);

            if (oru.DOBPatient != null)
            {
                // Only the date part is written, through the "yyyyMMdd" format.
                pidSegment.DateOfBirth.TimeOfAnEvent.Set(oru.DOBPatient.Value, "yyyyMMdd");
            }

            if (oru.PatientPhoneNumber != null)
            {
                pidSegment.GetPhoneNumberHome(0).PhoneNumber.Value = oru.PatientPhoneNumber;
            }
            if (oru.PatientAddress != null)
            {
                Utilities.CopyXAD(pidSegment.GetPatientAddress(0), oru.PatientAddress);
            }

            // Null and empty race strings leave PID race blank instead of becoming "Other".
            if (string.IsNullOrEmpty(oru.PatientRace) == false)
            {
                pidSegment.Race.Value = GetRace(oru.PatientRace);
            }

            AddComments(patient, oru.CommentsAboutPatient);


            //PV1 segment
            if (oru.AttendingProvider != null)
                Utilities.CopyXCN(patient.VISIT.PV1.GetAttendingDoctor(0), oru.AttendingProvider);


            //OBR segment
            FillInOBR(response, oru.OrderResults);

            // The pipe encoder separates segments with carriage returns, which WriteDocumentToDisk
            // relies on when it splits.
            return new PipeParser().Encode(message);
        }

        /// <summary>
        /// Only four exact, case-sensitive strings are mapped; any other text, including a
        /// different spelling or case, becomes "Other".
        /// </summary>
        private static string GetRace(string race)
        {
            string raceCode = "Other";

            if (race == "White")
                raceCode = "White";
            else if (race == "American Indian or Alaska Native")
                raceCode = "OtherG";
            else if (race == "Asian")
                raceCode = "AsianOtherU";
            else if (race == "Black or African American")
                raceCode = "BlackAfricanA";

            return raceCode;
        }

        /// <summary>
        /// Order i goes into ORDER_OBSERVATION repetition i, and OBR set IDs run 1, 2, 3 in list
        /// order. The filler and placer numbers are written to both ORC and OBR.
        /// </summary>
        private static void FillInOBR(ORU_R01_RESPONSE response, List<OrderWithResults> ordersWithResult)
        {
            for (int i = 0; i < ordersWithResult.Count; i++)
            {
                var orderObservation = response.GetORDER_OBSERVATION(i);
                ORC orc = orderObservation.ORC;
                orc.OrderControl.Value = ordersWithResult[i].OrderControl.ToString();
                orc.ResponseFlag.Value = ordersWithResult[i].ResponseFlag.ToString();
                orc.FillerOrderNumber.EntityIdentifier.Value = ordersWithResult[i].FillerOrderNumber;
                orc.GetPlacerOrderNumber(0).EntityIdentifier.Value = ordersWithResult[i].PlacerOrderNumber;

                if (ordersWithResult[i].OrderingPhysician != null)
                {
                    var orderingPhysician = orc.GetOrderingProvider(0);
                    // The physician's first name goes into the given name component,
                    // and the NPI goes into the ID number.
                    orderingPhysician.GivenName.Value = ordersWithResult[i].OrderingPhysician.FirstName;
                    orderingPhysician.FamilyName.Value = ordersWithResult[i].OrderingPhysician.LastName;
                    orderingPhysician.IDNumber.Value = ordersWithResult[i].OrderingPhysician.NPI;
                }

                OBR obr = orderObservation.OBR;
                obr.SetIDObservationRequest.Value = (i + 1).ToString();
                obr.PlacerOrderNumber.EntityIdentifier.Value = ordersWithResult[i].PlacerOrderNumber;
                obr.FillerOrderNumber.EntityIdentifier.Value = ordersWithResult[i].FillerOrderNumber;
                if (ordersWithResult[i].UniversalServiceId != null)
                    Utilities.CopyCE(obr.UniversalServiceIdentifier, ordersWithResult[i].UniversalServiceId);
                // Observation and specimen-received times both use the collection-or-order date
                // chosen when the order was built.
                obr.ObservationDateTime.TimeOfAnEvent.Value = ordersWithResult[i].ObservationOrCollectionDate.ToString("yyyyMMddHHmmss.fff").Replace(".000", string.Empty);
                obr.SpecimenReceivedDateTime.TimeOfAnEvent.Value = ordersWithResult[i].ObservationOrCollectionDate.ToString("yyyyMMddHHmmss.fff").Replace(".000", string.Empty);

                // The result-status change time is the release date, or the order date when there
                // is none.
                obr.ResultsRptStatusChngDateTime.TimeOfAnEvent.Value = ordersWithResult[i].ResultReportedDate.ToString("yyyyMMddHHmmss.fff").Replace(".000", string.Empty); ;
                obr.ResultStatus.Value = ordersWithResult[i].TestStatus.ToString();
                // Order comments are written first, at NTE repetitions starting from 0. The notes
                // loop below starts after them, at the next NTE repetition.
                AddComments(orderObservation, ordersWithResult[i].CommentAboutOrder);
                // OBX entries are separate OBSERVATION groups, so writing them here does not use
                // NTE repetitions of the order group.
                FillInOBX(orderObservation, ordersWithResult[i].Results);
                // For example, with two order comments and three notes, the notes take repetitions
                // 2 to 4 with set IDs 3 to 5.
                int noteIndex = ordersWithResult[i].CommentAboutOrder?.Count ?? 0;
                foreach (var note in ordersWithResult[i].Notes)
                {
                    // The post-increment takes repetition noteIndex and then advances it. This
                    // makes the set ID one higher than the repetition index, so the set IDs
                    // follow on from the order comments.
                    var nte = orderObservation.GetNTE(noteIndex++);
                    nte.SetIDNotesAndComments.Value = (noteIndex).ToString();
                    nte.GetComment(0).Value = note;
                }


            }
        }

        /// <summary>
        /// Results are written in list order. Each goes into its own OBSERVATION group and gets its
        /// position as the index for the set ID.
        /// </summary>
        private static void FillInOBX(ORU_R01_ORDER_OBSERVATION orderObservation, List<Result> results)
        {
            for (int i = 0; i < results.Count; i++)
            {
                var observation = orderObservation.GetOBSERVATION(i);

                FillInOBX(observation, results[i], i);
            }
        }

        /// <summary>
        /// Writes a single OBX segment. The set ID is index plus one. Optional fields are written
        /// only when the result has them.
        /// </summary>
        private static void FillInOBX(ORU_R01_OBSERVATION parent, Result result, int index)
        {
            var obx = parent.OBX;
            obx.SetIDOBX.Value = (index + 1).ToString();
            obx.ValueType.Value = result.ValueType.ToString();
            Utilities.CopyCE(obx.ObservationIdentifier, result.ObservationIdentifier);
            obx.ObservationSubID.Value = result.ObservationSubID;
            // Copies the data carried by the prepared observation value into the first
            // observation-value repetition, so the OBX value type comes from Result.ValueType.
            obx.GetObservationValue(0).Data = result.ObservationValue.Data;
            if (result.Units != null)
                Utilities.CopyCE(obx.Units, result.Units);
            if (result.UnitReferenceRange != null)
                obx.ReferencesRange.Value = result.UnitReferenceRange;

            if (result.AbnormalFlags != null)
            {
                // Panic flags become "HH" and "LL"; every other flag is written as its enum name.
                obx.GetAbnormalFlags(0).Value = (result.AbnormalFlags.Value == AbnormalFlags.PanicHigh || result.AbnormalFlags.Value == AbnormalFlags.PanicLow) ? (result.AbnormalFlags.Value == AbnormalFlags.PanicHigh ? "HH" : "LL") : result.AbnormalFlags.Value.ToString();
            }

            if (result.Probability != null)
            {
                obx.Probability.Value = result.Probability.Value;
            }

            if (result.NatureOfAbnormalTest != null)
            {
                obx.NatureOfAbnormalTest.Value = result.NatureOfAbnormalTest.Value.ToString();
            }

            obx.ObservResultStatus.Value = result.ObservationResultStatus.ToString();

            if (result.EffectiveDateOfLastNormalObservation.HasValue)
            {
                obx.DateLastObsNormalValues.TimeOfAnEvent.Value = result.EffectiveDateOfLastNormalObservation.Value.ToString("yyyyMMddHHmmss.fff").Replace(".000", string.Empty);
            }

            if (result.ObservationDateTime.HasValue)
            {
                obx.DateTimeOfTheObservation.TimeOfAnEvent.Value = result.ObservationDateTime.Value.ToString("yyyyMMddHHmmss.fff").Replace(".000", string.Empty);
            }

            if (result.ProducerID != null)
            {
                Utilities.CopyCE(obx.ProducerSID, result.ProducerID);
            }

            if (result.ResponsibleObserver != null)
            {
                Utilities.CopyXCN(obx.ResponsibleObserver, result.ResponsibleObserver);
            }

            if (result.ObservationMethod != null)
            {
                Utilities.CopyCE(obx.GetObservationMethod(0), result.ObservationMethod);
            }


            // Observation comments are numbered from 1 inside this observation group, independent
            // of order-level notes.
            AddComments(parent, result.CommentAboutObservation);
        }

        /// <summary>
        /// The three AddComments overloads differ only in group type. Each writes comment i at NTE
        /// repetition i with set ID i+1 and does nothing for a null list. Every call starts at
        /// repetition 0, so a second call on the same group writes over the first.
        /// </summary>
        private static void AddComments(ORU_R01_PATIENT parent, List<string> comments)
        {
            if (comments != null)
            {
                for (int i = 0; i < comments.Count; i++)
                {
                    var comment = parent.GetNTE(i);
                    comment.GetComment(0).Value = comments[i];
                    comment.SetIDNotesAndComments.Value = (i + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Used by FillInOBR before the notes loop; that loop continues after the repetitions
        /// written here.
        /// </summary>
        private static void AddComments(ORU_R01_ORDER_OBSERVATION parent, List<string> comments)
        {
            if (comments != null)
            {
                for (int i = 0; i < comments.Count; i++)
                {
                    var comment = parent.GetNTE(i);
                    comment.GetComment(0).Value = comments[i];
                    comment.SetIDNotesAndComments.Value = (i + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Called once per observation, after the OBX fields are set.
        /// </summary>
        private static void AddComments(ORU_R01_OBSERVATION parent, List<string> comments)
        {
            if (comments != null)
            {
                for (int i = 0; i < comments.Count; i++)
                {
                    var comment = parent.GetNTE(i);
                    comment.GetComment(0).Value = comments[i];
                    comment.SetIDNotesAndComments.Value = (i + 1).ToString();
                }
            }
        }
    }
}
