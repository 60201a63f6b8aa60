/*
 * Flattens one order test, together with its order, patient, client and test records, into a
 * read-only row for a cumulative report. The constructor copies every value once from the
 * M2MOrderTest and its Order and Test, mostly through helper calls on the order and test. After
 * that, only the few public setters can change the row. Two computed properties,
 * CollectionDateFormat and FlagShortName, format stored values on every read. The result source
 * depends on the test type, so IsToxicology must be set before the result branch runs.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class CummulativeViewModel
    {
        /// <summary>
        /// Compared with ==, which is an ordinal, case-sensitive match, so only the exact text
        /// "N/A" is blanked in MeasuringUnit and ReferenceRange; "n/a" or " N/A" pass through
        /// unchanged.
        /// </summary>
        private const string NACptCode = "N/A";

        #region Client
        public string ClientName { get; private set; }

        public string ClientCode { get; private set; }

        public string ClientPhone { get; private set; }

        public string ClientFax { get; private set; }

        public string ClientAddress { get; private set; }

        public int ClientId { get; private set; } 
        #endregion

        #region Patient
        public int PatientId { get; private set; }

        public string PatientCode { get; private set; }

        public string PatientFullName { get; private set; }

        public DateTime? PatientDOB { get; private set; }

        public string UnitName { get; private set; }

        public string RoomName { get; private set; }

        public string PatientRoomAndBed { get; private set; }

        public string PatientPhone { get; private set; }
        public string PatientGender { get; private set; }
        #endregion

        #region Order
        public int OrderId { get; set; }

        public string OrderCode { get; private set; }

        public DateTime? CollectionDate { get; private set; }
        /// <summary>
        /// Only hour and minute are checked, so a time of 00:00:45 still counts as date-only and is
        /// blank. Other times use a 12-hour clock with a designator, for example 15 March 2014
        /// 14:05 gives "03/15/2014 02:05 PM" under an English culture, because ToString takes the
        /// designator from the current culture.
        /// </summary>
        public string CollectionDateFormat
        {
            get
            {
                if (CollectionDate == null)
                    return string.Empty;

                // A collection time of exactly midnight is shown as blank, on the assumption that
                // only a date was entered.
                return CollectionDate.Value.Hour == 0 && CollectionDate.Value.Minute == 0
                    ? string.Empty
                    : CollectionDate.Value.ToString("MM/dd/yyyy hh:mm tt");
            }
        }

        public string StatusValue { get; private set; }

        public DateTime OrderDate { get; private set; }
        #endregion

        #region Order test

        public int TestId { get; private set; }

        public string TestCode { get; private set; }

        public string TestShortName { get; private set; }

        public string Result { get; private set; }
        public string ResultRounded { get; private set; }

        /// <summary>
        /// Flag has a public setter and FlagShortName reads it on each access, so changing Flag
        /// after construction changes the short name too.
        /// </summary>
        public string Flag { get; set; }
        public bool HideComments { get; set; }
        public string FlagShortName
        {
            get
            {
                // Null or empty flags are returned unchanged. Otherwise the result is the first
                // letter, or "C" and the first letter of the rest when the flag contains "CRITICAL".
                // Example: "CRITICAL HIGH" gives "CH".
                var rest = Flag?.Replace("CRITICAL", string.Empty).Trim();
                // rest is computed with ?. before the null check, so a null Flag does not throw. A
                // flag of just "CRITICAL" leaves rest empty, so the first letter of Flag itself is
                // used and the result is "CC"; "HIGH" gives "H".
                return string.IsNullOrEmpty(Flag) ? 
                    Flag :
                    Flag.Contains("CRITICAL") ? "C" + (rest.Length > 0 ? rest : Flag).Substring(0, 1) : Flag.Substring(0, 1);
            }
        }
        public string MicroFlag { get; private set; }
        public string MeasuringUnit { get; set; }
        public string ReferenceRange { get; set; }
        public string ResultFormatted { get; set; }
        public string Cutoff { get; set; }
        public int Id { get; set; }
        public bool IsToxicology { get; set; }
        public bool IsMicro { get; private set; }
        public bool Released { get; private set; }
        public bool PreliminaryReleased { get; private set; }

        #endregion

        #region Ctor
        /// <summary>
        /// Values are read from ot.Order and ot.Test, so ot and both of these must be non-null or
        /// construction throws a NullReferenceException.
        /// </summary>
        public CummulativeViewModel(Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest ot)
        {
            #region Patient
            PatientId = ot.Order.PatientId;
            PatientCode = ot.Order.PatientCode();
            PatientFullName = ot.Order.PatientFullName();
            PatientDOB = ot.Order.PatientDOB();
            UnitName = ot.Order.UnitName();
            RoomName = ot.Order.RoomName();
            PatientRoomAndBed = ot.Order.PatientRoomAndBed();
            PatientPhone = ot.Order.PatientPhone();
            PatientGender = ot.Order.PatientGender;
            #endregion
            #region Client
            ClientName = ot.Order.ClientName();
            ClientCode = ot.Order.ClientCode();
            ClientPhone = ot.Order.ClientPhone();
            ClientFax = ot.Order.ClientFax();
            ClientAddress = ot.Order.ClientAddress();
            // The client ID is taken from the patient's client, not from the order itself.
            ClientId = ot.Order.PatientClientId;
            #endregion

            #region Order
            OrderId = ot.Order.Id;
            OrderCode = ot.Order.CodeValue;
            OrderDate = ot.Order.OrderDate;
            CollectionDate = ot.Order.CollectionDate;
            StatusValue = ot.Order.Status.ToString();
            #endregion

            #region Order test
            // Set first because the result branch below depends on it; both Toxicology and
            // ToxNonNegative count as toxicology.
            IsToxicology = ot.Test.Type == TestType.Toxicology || ot.Test.Type == TestType.ToxNonNegative;
            Id = ot.Id;
            TestShortName = ot.Test.ShortName;
            TestId = ot.TestId;
            TestCode = ot.Test.Code;
            Cutoff = ot.GetCutoff();
            // Toxicology results come from the valid run, or are empty when there is none; all
            // other results use the rounded value.
            if (IsToxicology)
            {
                Result = ot.ValidRun == null ? string.Empty : ot.ValidRun.Result;

                ResultFormatted = ot.GetReportAs();
            }
            else
            {
                Result = ot.GetResultRounded();
                ResultFormatted = ot.ResultFormatted();
            }
            // Filled for every test type, so for non-toxicology tests Result and ResultRounded
            // both come from GetResultRounded. Toxicology rows keep the valid run's result in
            // Result and the rounded value here.
            ResultRounded = ot.GetResultRounded();
            Flag = ot.GetFlag();
            MicroFlag = ot.MicroFlag;
            // A value of "N/A" is shown as blank.
            MeasuringUnit = ot.MeasuringUnit == NACptCode ? string.Empty : ot.MeasuringUnit;
            ReferenceRange = ot.ReferenceRange == NACptCode ? string.Empty : ot.ReferenceRange;
            Released = ot.Released;

            // Micro tests with manual-text results are not treated as micro.
            IsMicro = ot.Test.Type == TestType.Micro && (ot.Test.ResultType != ResultType.ManualText);
            #endregion
        }
        #endregion
    }
}
