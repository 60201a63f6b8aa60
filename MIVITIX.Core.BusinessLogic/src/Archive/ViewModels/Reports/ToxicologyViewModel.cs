/*
 * Builds a toxicology report line from an order test, optionally for one medication, on top of
 * ViewOrderTest. The constructor copies the detection window, technologist, lab director,
 * specimens and instrument. It also stores the verification, report-as and cutoff values in
 * private fields. Those three are exposed through properties that hide the stored values until the
 * test is released or the model was built as a preview.
 */
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;

using System;
using System.Linq;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class ToxicologyViewModel : ViewOrderTest
    {
        #region Fields

        private bool _preview = false;
        private string _toxicologyVerificationValue;
        private string _reportAs;
        private string _cutOff;

        #endregion

        #region Contructors

        /// <summary>
        /// Sets only the report type, so every other property keeps its default.
        /// </summary>
        public ToxicologyViewModel(int reporttype)
        {
            this.ReportType = reporttype;
        }

        public ToxicologyViewModel(M2MOrderTest ot, ReportToxicologyResultType reporttype = ReportToxicologyResultType.StandardResult, Medication m = null, bool preview = false, string labdirector = null) : base(ot)
        {
            this.DetectionWindow = ot.Test.DetectionWindow;

            this.ReportType = (int)reporttype;
            _reportAs = ot.GetReportAs();
            this.LaboratoryTechnologistName = ot.ReleasedBy != null ? ot.ReleasedBy.GetFullNamePrint() : string.Empty;

            // Only an explicit empty string triggers the lookup. null, the default, goes to the
            // else branch and leaves LaboratoryDirector null.
            if (labdirector == string.Empty)
            {
                // Each list of the releasing user's location is joined with " - ". A missing user,
                // location or list gives an empty part.
                var lpd = ot.ReleasedBy != null && ot.ReleasedBy.Location != null && ot.ReleasedBy.Location.LabDirectorPhysicians != null ? String.Join(" - ", ot.ReleasedBy.Location.LabDirectorPhysicians.Select(t => t.FullNamePrint())) : string.Empty;
                var ld = ot.ReleasedBy != null && ot.ReleasedBy.Location != null && ot.ReleasedBy.Location.LabDirectors != null ? String.Join(" - ", ot.ReleasedBy.Location.LabDirectors.Select(t => t.GetFullNamePrint())) : string.Empty;

                // The separator appears only when both parts are non-empty: "A" and "B" give "A -
                // B", while "" and "B" give "B".
                this.LaboratoryDirector = String.Format("{0}{1}{2}", lpd, lpd.Length > 0 && ld.Length > 0 ? " - " : string.Empty, ld);
            }
            else
            {
                this.LaboratoryDirector = labdirector;
            }


            this.SpecimenTypes = ot.Order.Specimens != null ? string.Join(", ", ot.Order.Specimens.Select(t => t.Name())) : string.Empty;
            this.Instrument = ot.ValidRun != null && ot.ValidRun.Instrument != null ? ot.ValidRun.Instrument.Methodology : string.Empty;

            _toxicologyVerificationValue = ot.GetToxicologyVerification();
            _reportAs = ot.GetReportAs();
            _cutOff = ot.GetCutoff();
            _preview = preview;

            // Without a medication, the medication fields keep their defaults: null code and name,
            // and id 0.
            if (m == null)
                return;

            this.MedicationCode = m.Code;
            this.MedicationName = m.Name;
            this.MedicationID = m.Id;
        }

        #endregion

        #region Properties

        public int ReportType { get; set; }
        public int MedicationID { get; set; }

        public string MedicationCode { get; set; }

        public string MedicationName { get; set; }

        public string DetectionWindow { get; set; }

        public string LaboratoryTechnologistName { get; set; }

        public string LaboratoryDirector { get; set; }

        public string SpecimenTypes { get; set; }

        public string Instrument { get; set; }

        public string ToxicologyVerificationValue
        {
            get
            {
                // Empty until Released or the preview flag is true. The setter writes the field,
                // so this gate still applies on read.
                return !(this.Released || _preview) ? string.Empty : _toxicologyVerificationValue;
            }
            set
            {
                _toxicologyVerificationValue = value;
            }
        }

        public string ReportAs
        {
            get
            {
                // Tests that are neither released nor in preview, and empty stored values, show
                // the Valid status text instead of the stored value.
                return !(this.Released || _preview) || (string.IsNullOrEmpty(_reportAs)) ? EnumHelper.ValueToString(TestStatus.Valid) : _reportAs;
            }
            set
            {
                _reportAs = value;
            }
        }

        public string CutOff
        {
            get
            {
                // Same gate as the verification value: empty until Released or preview.
                return !(this.Released || _preview) ? string.Empty : _cutOff;
            }
            set
            {
                _cutOff = value;
            }
        }

        #endregion
    }
}
