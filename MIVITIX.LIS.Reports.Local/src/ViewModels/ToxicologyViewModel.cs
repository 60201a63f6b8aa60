/*
 * Builds a report row for one toxicology order test on top of ViewOrderTest, copying test,
 * release, location, specimen, run and optional medication details from an M2MOrderTest. Three
 * result fields (verification value, report-as text and cutoff) keep their raw values in private
 * fields. Their getters hide these values unless the base Released flag or the preview flag is
 * set. Only the second constructor sets preview, so a view model built with the first shows these
 * fields only once the test is released.
 */
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Extensions.Helpers;
using MIVITIX.Core.Domain.Data.Modules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core.Interfaces;
using System;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.ViewModels
{
   public class ToxicologyViewModel : ViewOrderTest
    {
        #region Constructors
        /// <summary>
        /// Sets only the report type, and preview stays false, so the masked result fields depend
        /// solely on the base Released flag.
        /// </summary>
        public ToxicologyViewModel(int reporttype)
        {
           
            this.ReportType = reporttype;
        }
        public ToxicologyViewModel(M2MOrderTest ot, ReportToxicologyResultType reporttype = ReportToxicologyResultType.AllFields, Medication m=null, bool preview=false, string labdirector=null) : base(ot)
        {
            DetectionWindow = ot.Test.DetectionWindow;
            this.ReportType = (int)reporttype;
            this.ReportAs = ot.GetReportAs();
            this.LaboratoryTechnologistName = (ot.ReleasedBy == null ? string.Empty : ot.ReleasedBy.GetFullNamePrint());
            // Only an empty string triggers the lookup, and the default null is assigned
            // unchanged, so a caller must pass string.Empty to get directors from the releasing
            // user's location.
            if (labdirector == string.Empty)
            {
                // Each list falls back to an empty string when the releaser, the location or the
                // list is null.
                string d = (ot.ReleasedBy != null && ot.ReleasedBy.Location != null && ot.ReleasedBy.Location.LabDirectorPhysicians != null) ?
                string.Join(MIVITIX.LIS.Reports.Local.Properties.Resources.LGlobal_Split_Group, ot.ReleasedBy.Location.LabDirectorPhysicians.Select(x => x.FullNamePrint())) : string.Empty;
                string e = (ot.ReleasedBy != null && ot.ReleasedBy.Location != null && ot.ReleasedBy.Location.LabDirectors != null) ?
                string.Join(MIVITIX.LIS.Reports.Local.Properties.Resources.LGlobal_Split_Group, ot.ReleasedBy.Location.LabDirectors.Select(x => x.GetFullNamePrint())) : string.Empty;

                // The separator is added only when the second list is non-empty: d = "A", e = "B"
                // gives A, separator, B, while an empty e yields just d.
                LaboratoryDirector = String.Format("{0}{1}{2}", d, e.Length > 0 ? Properties.Resources.LGlobal_Split_Group : string.Empty, e);
            }
            else{
                LaboratoryDirector = labdirector;
            }
            // Specimen names are joined with the resource's conjunction text, and a null
            // collection gives an empty string.
            this.SpecimenTypes = (ot.Order.Specimens == null) ? string.Empty :
                    string.Join(MIVITIX.LIS.Reports.Local.Properties.Resources.LGlobal_And,
                        ot.Order.Specimens.Select(x => x.Name()));
            this.Instrument = (ot.ValidRun == null || ot.ValidRun.Instrument == null) ? string.Empty : ot.ValidRun.Instrument.Methodology;
            this.ToxicologyVerificationValue = ot.GetToxicologyVerification();
            this.ReportAs = ot.GetReportAs();
            this.CutOff = ot.GetCutoff();
            this.preview = preview;
            if (m != null)
            {
                MedicationCode = m.Code;
                MedicationName = m.Name;
                MedicationID = m.Id;
            }
        }
        #endregion Constructors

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

        private bool preview = false;

        private string _ToxicologyVerification;
        public string ToxicologyVerificationValue
        {
            get
            {
                // Returns the stored value only when the test is released or previewing; otherwise
                // it returns an empty string, even if a value was set.
                return base.Released || this.preview == true ? this._ToxicologyVerification : string.Empty;
            }
            set
            {
                this._ToxicologyVerification = value;
            }
        }
        private string _ReportAs;
        public string ReportAs
        {
            get
            {
                // Unlike the other masked fields, this falls back to the TestStatus.NA display
                // text rather than an empty string, both when unreleased and when the stored value
                // is null or empty.
                return (base.Released || this.preview == true) && !string.IsNullOrEmpty(this._ReportAs) ? this._ReportAs : MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString( TestStatus.NA, true);
            }
            set
            {
                this._ReportAs = value;
            }
        }
        private string _CutOff;
        public string CutOff
        {
            get
            {
                return base.Released || this.preview == true ? this._CutOff : string.Empty;
            }
            set
            {
                this._CutOff = value;
            }
        }
        #endregion Properties
    }
}
