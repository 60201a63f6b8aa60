/*
 * Holds per-test toxicology result text for a report as plain settable properties, with no logic
 * or validation; the empty constructor leaves every string null and Id zero.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.LIS.Reports.Core.Interfaces;

namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    public class ToxicologyByTestViewModel 
    {
        public ToxicologyByTestViewModel()
        {
        }

        #region Properties

        public int Id { get; set; }
        public string OrderCode { get; set; }
        public string SpecialResult { get; set; }
        public string Comment { get; set; }
        public string ToxicologyVerificationValue { get; set; }
        public string ReportAs { get; set; }
        public string CutOff { get; set; }
        public string ClinicalRangeComment { get; set; }

        #endregion Properties
    }
}
