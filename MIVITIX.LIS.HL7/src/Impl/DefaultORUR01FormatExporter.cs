/*
 * Builds an HL7 v2.3 ORU^R01 result message from an Order and pipe-encodes it with NHapi. The
 * encoded message is either written to a file in a folder or returned with its file name.
 * PopulateMessage fills the MSH header first, then PID and PV1 in the first RESPONSE group. It
 * then adds one ORC/OBR group per report section: active sections get typed OBX values, and the
 * processing sections that follow always get ST values. When ORC output is forced and the order
 * has no active sections, a single ORC carrying the order's physicians is written instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Bindings;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using NHapi.Model.V23.Datatype;
using NHapi.Model.V23.Message;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.HL7.Models.Enums;
using MIVITIX.LIS.HL7.PracticeFusion;
using MIVITIX.LIS.HL7.Properties;
using ObservationResultStatus = MIVITIX.LIS.HL7.PracticeFusion.ObservationResultStatus;
using OrderControl = MIVITIX.LIS.HL7.PracticeFusion.OrderControl;
using ResponseFlag = MIVITIX.LIS.HL7.PracticeFusion.ResponseFlag;
using ValueType = MIVITIX.LIS.HL7.Models.Enums.ValueType;

namespace MIVITIX.LIS.HL7.Impl
{
    /// <summary>
    /// Message Exporter
    /// </summary>
    public class DefaultORUR01FormatExporter : IORUR01FormatExporter
    {
        /// <summary>
        /// One pipe parser per exporter instance, created in the constructor and used by both
        /// Export overloads to encode the finished message.
        /// </summary>
        private readonly ParserBase _pipeParser;
        #region Constructor
        /// <summary>
        /// Message Exporter
        /// </summary>   
        public DefaultORUR01FormatExporter()
        {
            _pipeParser = new PipeParser();
        }
        /// <summary>
        /// Removes each literal marker the pattern matches from the street address before it is
        /// copied into PID-11; the rest of the address text is kept as is.
        /// </summary>
        private static readonly Regex RemoveSubstringFromAddressElementRegex = new Regex(@"\|LOGINUSER\||\&FonoLogicRemoteUser\&|\&ADTFacilityName\&");
        #endregion
        /// <summary>
        /// Exports the orders of the specified date to the specified folder
        /// </summary>
        /// <param name="folderPath">The path where the message will be in</param>
        /// <param name="order">The order to export</param>
        /// <param name="date">The date on the ORU message otherwise current date is used</param>
        /// <param name="alwaysOrc">Option to send ORC always otherwise it is sent only if the physician list is not empty</param>
        public void Export(string folderPath, Order order, DateTime? date = null, bool alwaysOrc = false)
        {
            // A fresh message per call, so nothing from an earlier export carries over into this
            // one.
            var message = new ORU_R01();
            PopulateMessage(message, order, date, alwaysOrc);

            // Encoding happens after PopulateMessage, so the name below can read MSH-9 type and
            // trigger from the populated message.
            var serializedMessage = _pipeParser.Encode(message);
            // The time is written in digits, as in the header, so the name holds no "/" or ":".
            var fileName = string.Format("{0}_{1}_{2}_{3:yyyyMMddHHmmss}.hl7", message.MSH.MessageType.MessageType.Value, message.MSH.MessageType.TriggerEvent.Value,
                order.CodeValue, date ?? DateTime.Now);
            // File.WriteAllText creates or overwrites the file; a file left by an earlier export
            // of the same order at the same second is replaced.
            WriteMessageFile(Path.Combine(folderPath, fileName), serializedMessage);
        }
        /// <summary>
        /// Exports the specified order to the specified folder
        /// </summary>
        /// <param name="order">The order to export</param>
        /// <param name="date">The date on the ORU message otherwise current date is used</param>
        /// <returns>Tuple where Item1 = filename, Item2 = the message content</returns>
        public Tuple<string, string> Export(Order order, DateTime? date = null)
        {
            var message = new ORU_R01();
            // ORC output is always forced here, so an order with no active sections still yields
            // an ORC with its physicians rather than a message with no order group.
            PopulateMessage(message, order, date, true);

            var serializedMessage = _pipeParser.Encode(message);
            var gatewayFileName = string.Format("{0}_{1}_{2}_{3:yyyyMMddHHmmss}.hl7", message.MSH.MessageType.MessageType.Value, message.MSH.MessageType.TriggerEvent.Value,
                order.CodeValue, date ?? DateTime.Now);
            // The name is built the same way as in the folder overload, but nothing is written to
            // disk; the caller receives the name and text.
            return new Tuple<string, string>(gatewayFileName, serializedMessage);
        }
        #region Populate1
        /// <summary>
        /// Populate the message
        /// </summary>
        /// <param name="message">The ORU_R01 message object to populate</param>
        /// <param name="order">Order object</param>
        /// <param name="date">The date on the ORU message otherwise current date is used</param>
        /// <param name="alwaysOrc">Option to send ORC always otherwise it is sent only if the physician list is not empty</param>
        private static void PopulateMessage(ORU_R01 message, Order order, DateTime? date, bool alwaysOrc)
        {
            // The header goes first, and PID/PV1 go into RESPONSE repetition 0 before any order
            // group, because the order group methods start at RESPONSERepetitionsUsed and would
            // otherwise reuse group 0.
            PopulateMSHSegment(message, order, date);
            PopulateRESPONSE_PATIENT_PID_Segment(message, order);
            PopulateRESPONSE_PATIENT_VISIT_PV1_Segment(message, order);
            // With alwaysOrc the branch differs only when the order has no active sections;
            // without it, such an order gets only the processing-section groups, or no order group
            // at all if there are none.
            if (alwaysOrc)
                PopulateRESPONSE_ORDER_OBSERVATION_ORC_OBR_OBX_Segment(message, order);
            else
                PopulateRESPONSE_ORDER_OBSERVATION_Segments(message, order);
        }
        /// <summary>
        /// Write the message to the file
        /// </summary>  
        /// <param name="fileName">The Full filename to be created</param> 
        /// <param name="serializedMessage">The message contents</param>
        private static void WriteMessageFile(string fileName, string serializedMessage)
        {
            File.WriteAllText(fileName, serializedMessage);
        }
        /// <summary>
        /// Populates the MSH Segment of the Message
        /// </summary>
        private static void PopulateMSHSegment(ORU_R01 message, Order order, DateTime? date)
        {
            // When no date is given, DateTime.Now is read here and again in Export, so the MSH
            // time and the file-name time are taken separately.
            string strDate = (date ?? DateTime.Now).ToString("yyyyMMddHHmmss");
            
            message.MSH.DateTimeOfMessage.TimeOfAnEvent.Value = strDate;
            // The control ID is the order code, the literal ".1", then the 14-digit timestamp, for
            // example "A100.1" followed by the yyyyMMddHHmmss digits.
            message.MSH.MessageControlID.Value = order.CodeValue + ".1" + strDate; // CodeValue + sequence
            message.MSH.CharacterSet.Value = Constants.MSHCharacterSet; //MSH-18 is the Character set
            message.MSH.CountryCode.Value = Constants.MSHCountryCode;
            message.MSH.ProcessingID.ProcessingID.Value = Settings.Default.ProcessingId;
            message.MSH.SendingApplication.NamespaceID.Value = Settings.Default.SendingApplication;
            message.MSH.SendingFacility.NamespaceID.Value = Settings.Default.SendingFacility;
        }
        /// <summary>
        /// Populates the PID Segment of the Message
        /// </summary>
        private static void PopulateRESPONSE_PATIENT_PID_Segment(ORU_R01 message, Order order)
        {
            // GetRESPONSE(0) creates the first RESPONSE repetition, which raises
            // RESPONSERepetitionsUsed to 1 for the later order groups.
            var pid = message.GetRESPONSE(0).PATIENT.PID;

            pid.SetIDPatientID.Value = "1";
            // The date of birth is written as yyyyMMdd, or as an empty string when PatientDOB
            // gives no value.
            pid.DateOfBirth.TimeOfAnEvent.Value = order.PatientDOB()?.ToString("yyyyMMdd") ?? string.Empty;
            pid.GetPatientName(0).GivenName.Value = order.PatientFirstName;
            pid.GetPatientName(0).FamilyName.Value = order.PatientLastName;
            pid.GetPatientName(0).MiddleInitialOrName.Value = order.PatientMiddleName;
            pid.PatientIDExternalID.ID.Value = order.PatientCode();
            // Only the first character of the gender, upper-cased, is sent, so "female" becomes
            // "F"; null or empty gives an empty PID-8.
            pid.Sex.Value = string.IsNullOrEmpty(order.PatientGender) || order.PatientGender.Length < 1
                    ? string.Empty
                    : order.PatientGender?.Substring(0, 1).ToUpperInvariant();
            pid.SSNNumberPatient.Value = order.PatientSSN();
            pid.GetAlternatePatientID(0).ID.Value = order.PatientMedicalRecordId;

            var pidAddress = pid.GetPatientAddress(0);
            pidAddress.Country.Value = order.PatientCountryName();
            pidAddress.StateOrProvince.Value = order.PatientState?.USPCode ?? string.Empty;
            pidAddress.City.Value = order.PatientCityName();
            pidAddress.ZipOrPostalCode.Value = order.PatientFullZipCodeNumber();
            // A null address gives an empty street; otherwise every match of the marker regex is
            // cut out.
            pidAddress.StreetAddress.Value = order.PatientAddress == null ? string.Empty : RemoveSubstringFromAddressElementRegex.Replace(order.PatientAddress, string.Empty);

            // Only a phone of exactly ten characters is written, formatted as "(012) 345-6789"
            // from "0123456789"; any other length leaves PID-13 unset.
            if (order.PatientPhone() != null && order.PatientPhone().Length == 10)
            pid.GetPhoneNumberHome(0).PhoneNumber.Value = $"({order.PatientPhone().Substring(0, 3)}){" "}{order.PatientPhone().Substring(3, 3)}{"-"}{order.PatientPhone().Substring(6)}";
        }
        /// <summary>
        /// Populates the PV1 Segment of the Message
        /// </summary>
        private static void PopulateRESPONSE_PATIENT_VISIT_PV1_Segment(ORU_R01 message, Order order)
        {
            // PV1 also sits in RESPONSE 0; the facility, building and room fall back to empty
            // strings when the client, room or unit is null.
            var pv1 = message.GetRESPONSE(0).PATIENT.VISIT.PV1;

            pv1.SetIDPatientVisit.Value = "1";
            pv1.AssignedPatientLocation.Facility.NamespaceID.Value = order.PatientClient?.Name ?? string.Empty;
            pv1.AssignedPatientLocation.Facility.UniversalID.Value = order.PatientClient?.Code ?? string.Empty;
            pv1.AssignedPatientLocation.Building.Value = order.PatientRoom?.Unit?.Name ?? string.Empty;
            pv1.AssignedPatientLocation.Bed.Value = order.PatientBed;
            pv1.AssignedPatientLocation.Room.Value = order.PatientRoom?.Name ?? string.Empty;
            
            // A null primary physician leaves the attending doctor components null rather than
            // empty.
            var attendingDoctor = pv1.GetAttendingDoctor(0);
            attendingDoctor.GivenName.Value = order.PatientPrimaryPhysician?.FirstName;
            attendingDoctor.FamilyName.Value = order.PatientPrimaryPhysician?.LastName;
            attendingDoctor.IDNumber.Value = order.PatientPrimaryPhysician?.NPI;
        }
        #endregion
        #region Populate2
        /// <summary>
        /// Active sections are written first and processing sections after them; each method starts
        /// at the current RESPONSERepetitionsUsed, so the second continues after the groups the
        /// first added.
        /// </summary>
        private static void PopulateRESPONSE_ORDER_OBSERVATION_Segments(ORU_R01 message, Order order)
        {
            PopulateRESPONSE_ORDER_OBSERVATION_OBR_OBX_Segment(message, order);
            PopulateRESPONSE_ORDER_OBSERVATION_NOORC_OBR_OBX_Segment(message, order);
        }
        private static void PopulateRESPONSE_ORDER_OBSERVATION_ORC_OBR_OBX_Segment(ORU_R01 message, Order order)
        {
            // GetActiveSections is evaluated here and again inside the OBR/OBX method; with no
            // active sections, only the lone ORC is written and processing sections are skipped.
            if (OrderReportExtensions.GetActiveSections(order).Any())
            {
                PopulateRESPONSE_ORDER_OBSERVATION_OBR_OBX_Segment(message, order);
                PopulateRESPONSE_ORDER_OBSERVATION_NOORC_OBR_OBX_Segment(message, order);
            }
            else
                PopulateRESPONSE_ORDER_OBSERVATION_ORC_Segment(message, order);
        }
        private static void PopulateRESPONSE_ORDER_OBSERVATION_ORC_Segment(ORU_R01 message, Order order)
        {
            #region ORC: Observation Request
            // Indexing at RESPONSERepetitionsUsed creates a new RESPONSE group after the patient
            // group, so this ORC never overwrites RESPONSE 0.
            var orc = message.GetRESPONSE(message.RESPONSERepetitionsUsed).GetORDER_OBSERVATION().ORC;
            // A cancelled order sends control code CA and any other status sends NW; the enum
            // names are upper-cased into ORC-1.
            orc.OrderControl.Value = (order.Status == OrderStatus.Cancelled ? OrderControl.CA : OrderControl.NW).ToString().ToUpperInvariant();
            orc.ResponseFlag.Value = ResponseFlag.D.ToString().ToUpperInvariant();
            orc.FillerOrderNumber.EntityIdentifier.Value = order.CodeValue;
            // A cancelled order dates the ORC by CancelledDate, any other by ReleasedDate, each
            // falling back to OrderDate; only the yyyyMMdd part is kept.
            var dt = order.Status == OrderStatus.Cancelled? order.CancelledDate ?? order.OrderDate : order.ReleasedDate ?? order.OrderDate;
            orc.OrderEffectiveDateTime.TimeOfAnEvent.Value = dt.ToString("yyyyMMdd");
            int i = 0;
            // Each physician becomes the next ORC-12 repetition in list order; an empty list
            // leaves ORC-12 empty.
            foreach (var physician in order.Physicians)
            {
                var xcn = orc.GetOrderingProvider(i++);
                xcn.IDNumber.Value = physician.NPI;
                xcn.GivenName.Value = physician.FirstName;
                xcn.MiddleInitialOrName.Value = physician.MiddleName;
                xcn.FamilyName.Value = physician.LastName;
            }
            
            #endregion
        }
        /// <summary>
        /// Writes one RESPONSE group per active section: the ORC repeats the order-level data, the
        /// OBR carries the section, and the OBX segments carry its observations with typed values.
        /// </summary>
        private static void PopulateRESPONSE_ORDER_OBSERVATION_OBR_OBX_Segment(ORU_R01 message, Order order)
        {
            // Declared outside the loops and overwritten by each TryStringToValue call, so a value
            // from one observation is not read for another unless parsing succeeds.
            ResultFlagNumeric resultFlag = default(ResultFlagNumeric);
            // Starts after the groups already added (1 after PID/PV1), and every section advances
            // it by one.
            int repetitionCounter = message.RESPONSERepetitionsUsed;
            foreach (var test in OrderReportExtensions.GetActiveSections(order))
            {
                // Each section gets its own RESPONSE repetition, and its order group is
                // ORDER_OBSERVATION 0 inside that repetition.
                var orderObservation = message.GetRESPONSE(repetitionCounter++).GetORDER_OBSERVATION();

                #region ORC
                orderObservation.ORC.OrderControl.Value = (order.Status == OrderStatus.Cancelled ? OrderControl.CA : OrderControl.NW).ToString().ToUpperInvariant();
                orderObservation.ORC.ResponseFlag.Value = ResponseFlag.D.ToString().ToUpperInvariant();
                orderObservation.ORC.FillerOrderNumber.EntityIdentifier.Value = order.CodeValue;
                // ORC-2 and OBR-2 are set only when the section has a placer number, so an empty
                // one leaves both unset instead of blank.
                if (!string.IsNullOrEmpty(test.PlacerOrderNumber))
                {
                    orderObservation.ORC.GetPlacerOrderNumber(0).EntityIdentifier.Value = test.PlacerOrderNumber;
                }
                var dt = order.Status == OrderStatus.Cancelled ? order.CancelledDate ?? order.OrderDate : order.ReleasedDate ?? order.OrderDate;
                orderObservation.ORC.OrderEffectiveDateTime.TimeOfAnEvent.Value = dt.ToString("yyyyMMdd");
                int i = 0;
                foreach (var physician in order.Physicians)
                {
                    var xcn = orderObservation.ORC.GetOrderingProvider(i++);
                    xcn.IDNumber.Value = physician.NPI;
                    xcn.GivenName.Value = physician.FirstName;
                    xcn.MiddleInitialOrName.Value = physician.MiddleName;
                    xcn.FamilyName.Value = physician.LastName;
                }
                #endregion
                #region OBR
                orderObservation.OBR.UniversalServiceIdentifier.Identifier.Value = test.Identifier;
                orderObservation.OBR.UniversalServiceIdentifier.Text.Value = test.Name;
                orderObservation.OBR.DiagnosticServiceSectionID.Value = test.DiagnosticServiceSectionId;
                orderObservation.OBR.ResultsRptStatusChngDateTime.TimeOfAnEvent.Value = test.ReleasedDate?.ToString("yyyyMMddHHmmss") ?? string.Empty;
                if (test.OrderingProvider != null)
                {
                    var xcn = orderObservation.OBR.GetOrderingProvider(0);
                    xcn.IDNumber.Value = test.OrderingProvider.Identifier;
                    xcn.GivenName.Value = test.OrderingProvider.FirstName;
                    xcn.MiddleInitialOrName.Value = test.OrderingProvider.MiddleName;
                    xcn.FamilyName.Value = test.OrderingProvider.LastName;
                }
                // The next OBR set ID is one more than OBR-1 of the last order group in RESPONSE
                // 0, or 1 when that group holds none; int.Parse throws if that field holds a
                // non-number.
                var setIdObservationRequestStr = message.GetRESPONSE(0).ORDER_OBSERVATIONs.LastOrDefault()?.OBR.SetIDObservationRequest.Value;
                var id = setIdObservationRequestStr == null ? 0 : int.Parse(setIdObservationRequestStr);
                // A cancelled order or a deleted section forces status X; otherwise
                // ConvertTestStatus decides, and a null result leaves OBR-25 null.
                orderObservation.OBR.ResultStatus.Value = order.Status != OrderStatus.Cancelled && test.Status != TestStatus.Deleted
                    ? ConvertTestStatus(test.Status)?.ToString()
                    : ObservationResultStatus.X.ToString();
                orderObservation.OBR.SetIDObservationRequest.Value = (++id).ToString();
                // OBR-7 uses the section's released time, or the order date when the section is
                // unreleased, while OBR-22 above stays empty in that case.
                orderObservation.OBR.ObservationDateTime.TimeOfAnEvent.Value = (test.ReleasedDate ?? order.OrderDate).ToString("yyyyMMddHHmmss");
                orderObservation.OBR.FillerOrderNumber.EntityIdentifier.Value = test.FillerOrderNumber;
                if (!string.IsNullOrEmpty(test.PlacerOrderNumber))
                {
                    orderObservation.OBR.PlacerOrderNumber.EntityIdentifier.Value = test.PlacerOrderNumber;
                }
                // Observations are written in collection order, one OBX per observation.
                foreach (var observation in test.Observations)
                {
                    // The next OBX index comes from the set ID of the last OBX already added: none
                    // gives 0, so GetOBSERVATION(0) gets set ID "1"; after "1" and "2",
                    // GetOBSERVATION(2) creates the third OBX with set ID "3".
                    var obxStr = orderObservation.OBSERVATIONs.LastOrDefault()?.OBX.SetIDOBX.Value;
                    var obxId = obxStr == null ? 0 : int.Parse(obxStr);
                    var orderObservationObx = orderObservation.GetOBSERVATION(obxId);
                    orderObservationObx.OBX.SetIDOBX.Value = (++obxId).ToString();
                    orderObservationObx.OBX.ObservationIdentifier.Identifier.Value = ResultTextHelpers.Sanitize(observation.ObservationIdentifier);
                    orderObservationObx.OBX.ObservationIdentifier.Text.Value = ResultTextHelpers.Sanitize(observation.ObservationName);
                    // The reference range and units are filled for every observation, whatever its
                    // status, unlike the value, time and flag below.
                    orderObservationObx.OBX.ReferencesRange.Value = ResultTextHelpers.CleanResultValue(observation.ReferenceRange);
                    orderObservationObx.OBX.Units.Text.Value = ResultTextHelpers.CleanComment(observation.MeasuringUnit);
                    orderObservationObx.OBX.ObservResultStatus.Value = order.Status != OrderStatus.Cancelled && observation.Status != TestStatus.Deleted
                    ? ConvertTestStatus(observation.Status)?.ToString()
                    : ObservationResultStatus.X.ToString();
                    // OBX-2 is SN when the observation has a symbol and ST otherwise, and the same
                    // type is passed to GenerateValueType so OBX-2 and OBX-5 agree.
                    orderObservationObx.OBX.ValueType.Value = ConvertResultTypeToHL7ValueType(observation.ResultType, observation.Symbol)?.ToString();
                    // OBX-5, OBX-14 and OBX-8 are filled only for final observations of an order
                    // that is not cancelled; other observations carry only identifiers, range,
                    // units and status.
                    if (observation.Status == TestStatus.Final)
                    {
                        if (order.Status != OrderStatus.Cancelled)
                        {
                            var valueField = GenerateValueType(observation.Symbol, observation.Result, ConvertResultTypeToHL7ValueType(observation.ResultType, observation.Symbol), message);
                            orderObservationObx.OBX.GetObservationValue(0).Data = valueField;
                            orderObservationObx.OBX.DateTimeOfTheObservation.TimeOfAnEvent.Value = (observation.ResultEnteredDate ?? order.OrderDate).ToString("yyyyMMddHHmmss");
                            if (!string.IsNullOrEmpty(observation.Flag))
                            {
                                // The flag string is parsed into ResultFlagNumeric; if it does not
                                // parse, or ToAbnormalFlag returns null, OBX-8 stays empty.
                                if (EnumHelper.TryStringToValue(observation.Flag, out resultFlag))
                                {
                                    var converted = ResultTextHelpers.ToAbnormalFlag(resultFlag);
                                    if (converted != null)
                                    {
                                        orderObservationObx.OBX.GetAbnormalFlags(0).Value = converted.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Writes one RESPONSE group per processing section in the same layout as the active
        /// sections. Every OBX is typed ST, and final results carry the result and RxVerification
        /// as two OBX-5 repetitions.
        /// </summary>
        private static void PopulateRESPONSE_ORDER_OBSERVATION_NOORC_OBR_OBX_Segment(ORU_R01 message, Order order)
        {
            // Read again after the active sections are written, so these groups come after them.
            int repetitionCounter = message.RESPONSERepetitionsUsed;
            // The OBR and OBX set IDs follow the same rules as in the active-section method.
            foreach (var test in OrderReportExtensions.GetProcessingSections(order))
            {
                var orderObservation = message.GetRESPONSE(repetitionCounter++).GetORDER_OBSERVATION();
                #region ORC
                orderObservation.ORC.OrderControl.Value = (order.Status == OrderStatus.Cancelled ? OrderControl.CA : OrderControl.NW).ToString().ToUpperInvariant();
                orderObservation.ORC.ResponseFlag.Value = ResponseFlag.D.ToString().ToUpperInvariant();
                orderObservation.ORC.FillerOrderNumber.EntityIdentifier.Value = order.CodeValue;
                if (!string.IsNullOrEmpty(test.PlacerOrderNumber))
                {
                    orderObservation.ORC.GetPlacerOrderNumber(0).EntityIdentifier.Value = test.PlacerOrderNumber;
                }

                var dt = order.Status == OrderStatus.Cancelled ? order.CancelledDate ?? order.OrderDate : order.ReleasedDate ?? order.OrderDate;
                orderObservation.ORC.OrderEffectiveDateTime.TimeOfAnEvent.Value = dt.ToString("yyyyMMdd");
                int i = 0;
                foreach (var physician in order.Physicians)
                {
                    var xcn = orderObservation.ORC.GetOrderingProvider(i++);
                    xcn.IDNumber.Value = physician.NPI;
                    xcn.GivenName.Value = physician.FirstName;
                    xcn.MiddleInitialOrName.Value = physician.MiddleName;
                    xcn.FamilyName.Value = physician.LastName;
                }
                #endregion
                #region OBR
                orderObservation.OBR.UniversalServiceIdentifier.Identifier.Value = test.Identifier;
                orderObservation.OBR.UniversalServiceIdentifier.Text.Value = test.Name;
                orderObservation.OBR.DiagnosticServiceSectionID.Value = test.DiagnosticServiceSectionId;
                orderObservation.OBR.ResultsRptStatusChngDateTime.TimeOfAnEvent.Value = test.ReleasedDate?.ToString("yyyyMMddHHmmss") ?? string.Empty;
                if (test.OrderingProvider != null)
                {
                    var xcn = orderObservation.OBR.GetOrderingProvider(0);
                    xcn.IDNumber.Value = test.OrderingProvider.Identifier;
                    xcn.GivenName.Value = test.OrderingProvider.FirstName;
                    xcn.MiddleInitialOrName.Value = test.OrderingProvider.MiddleName;
                    xcn.FamilyName.Value = test.OrderingProvider.LastName;
                }
                var setIdObservationRequestStr = message.GetRESPONSE(0).ORDER_OBSERVATIONs.LastOrDefault()?.OBR.SetIDObservationRequest.Value;
                var id = setIdObservationRequestStr == null ? 0 : int.Parse(setIdObservationRequestStr);
                orderObservation.OBR.ResultStatus.Value = (order.Status != OrderStatus.Cancelled && test.Status != TestStatus.Deleted)
                    ? ConvertTestStatus(test.Status)?.ToString()
                    : ObservationResultStatus.X.ToString();
                orderObservation.OBR.SetIDObservationRequest.Value = (++id).ToString();
                orderObservation.OBR.ObservationDateTime.TimeOfAnEvent.Value = (test.ReleasedDate ?? order.OrderDate).ToString("yyyyMMddHHmmss");
                orderObservation.OBR.FillerOrderNumber.EntityIdentifier.Value = test.FillerOrderNumber;
                if (!string.IsNullOrEmpty(test.PlacerOrderNumber))
                {
                    orderObservation.OBR.PlacerOrderNumber.EntityIdentifier.Value = test.PlacerOrderNumber;
                }
                foreach (var observation in test.Observations)
                {
                    var obxStr = orderObservation.OBSERVATIONs.LastOrDefault()?.OBX.SetIDOBX.Value;
                    var obxId = obxStr == null ? 0 : int.Parse(obxStr);
                    var orderObservationObx = orderObservation.GetOBSERVATION(obxId);
                    orderObservationObx.OBX.SetIDOBX.Value = (++obxId).ToString();
                    orderObservationObx.OBX.ObservationIdentifier.Identifier.Value = ResultTextHelpers.Sanitize(observation.ObservationIdentifier);
                    orderObservationObx.OBX.ObservationIdentifier.Text.Value = ResultTextHelpers.Sanitize(observation.ObservationName);
                    // OBX-2 is always ST here, regardless of the observation's result type or
                    // symbol.
                    orderObservationObx.OBX.ValueType.Value = ValueType.ST.ToString();
                    orderObservationObx.OBX.ObservResultStatus.Value = (order.Status != OrderStatus.Cancelled && observation.Status != TestStatus.Deleted)
                    ? ConvertTestStatus(observation.Status)?.ToString()
                    : ObservationResultStatus.X.ToString();
                    // Values, reference range and time are set only for final observations of an
                    // order that is not cancelled.
                    if (observation.Status == TestStatus.Final)
                    {
                        if (order.Status != OrderStatus.Cancelled)
                        {
                            //OBX^2.3:Observation/Result (mandatory)
                            var resField = new ST(message) { Value = observation.Result };
                            // OBX-5 is set to two repetitions: repetition 0 is the raw result and
                            // repetition 1 is RxVerification, neither passed through
                            // ResultTextHelpers.
                            var rxvField = new ST(message) { Value = observation.RxVerification };
                            orderObservationObx.OBX.GetObservationValue(0).Data = resField;
                            orderObservationObx.OBX.GetObservationValue(1).Data = rxvField;
                            // The reference range comes from CutOff, and only for final
                            // observations; elsewhere OBX-7 stays empty.
                            orderObservationObx.OBX.ReferencesRange.Value = observation.CutOff;
                            orderObservationObx.OBX.DateTimeOfTheObservation.TimeOfAnEvent.Value = (observation.ResultEnteredDate ?? order.OrderDate).ToString("yyyyMMddHHmmss");
                        }
                    }
                }
                #endregion
            }
        }
        #endregion
        #region Helper Method
        /// <summary>
        /// Convert Test.Status to PracticeFusion.ObservationResultStatus.
        /// </summary>
        /// <param name="status">Test.Status</param>
        /// <returns>PracticeFusion.ObservationResultStatus</returns>
        private static ObservationResultStatus? ConvertTestStatus(TestStatus status)
        {
            // Maps the internal status to the result status letter: Inserted to I, Validated to R,
            // Authorized to P and Final to F.
            switch (status)
            {
                case TestStatus.Inserted:
                    return ObservationResultStatus.I;
                case TestStatus.Validated:
                    return ObservationResultStatus.R;
                case TestStatus.Authorized:
                    return ObservationResultStatus.P;
                // Deleted, New and any unlisted status give null, which the callers write as a
                // null status unless the deleted or cancelled case already chose X.
                case TestStatus.Deleted:
                case TestStatus.New:
                    return null;
                case TestStatus.Final:
                    return ObservationResultStatus.F;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Convert ResultType to Value type
        /// </summary>
        /// <param name="resultType">Test.ResultType</param>
        /// <param name="symbol">Test.Symbol</param>
        /// <returns>Models.Enums.ValueType</returns>
        private static ValueType? ConvertResultTypeToHL7ValueType(ResultType? resultType, string symbol)
        {
            // For the listed result types the symbol alone decides: "<" gives SN and an empty
            // symbol gives ST. A null or unlisted type always gives ST.
            if (resultType.HasValue)
            {
                switch (resultType.Value)
                {
                    case ResultType.Numeric:
                    case ResultType.Character:
                    case ResultType.TextComment:
                    case ResultType.SimpleText:
                    case ResultType.MicroorganismComment:
                    case ResultType.BiologyList:
                        return string.IsNullOrEmpty(symbol) ? ValueType.ST : ValueType.SN;
                }
            }
            return ValueType.ST;
        }
        /// <summary>
        /// Builds the OBX-5 value object for the chosen type, tied to the message so it can be
        /// encoded with it.
        /// </summary>
        private static IType GenerateValueType(string symbol, string result, ValueType? type, IMessage message)
        {
            if (type != null)
            {
                switch (type.Value)
                {
                    case ValueType.ST:
                        return new ST(message) { Value = ResultTextHelpers.Sanitize(result) };
                    case ValueType.SN:
                        // SN splits the value: the symbol goes in the comparator and the sanitized
                        // result, with every "<", ">" and "=" removed, goes in Num1, so symbol "<"
                        // with result "<5" gives comparator "<" and Num1 "5".
                        return
                            new SN(message)
                            {
                                Comparator = { Value = symbol },
                                Num1 = { Value = ResultTextHelpers.Sanitize(result).Replace("<", string.Empty).Replace(">", string.Empty).Replace("=", string.Empty) }
                            };
                    case ValueType.NM:
                        return new NM(message)
                        {
                                Value = ResultTextHelpers.Sanitize(result).Replace("<", string.Empty).Replace(">", string.Empty).Replace("=", string.Empty)
                        };
                    // An unlisted or null type throws ArgumentOutOfRangeException, which would
                    // abort the whole export.
                    default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
                }
            }
            throw new ArgumentOutOfRangeException(nameof(type), type, null);
        }
        #endregion
    }
}
