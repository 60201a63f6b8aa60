/*
 * Builds the cumulative result report from view-model items supplied by the caller. It reads four
 * owner parameters: column count, pending-result flag, start date and end date. It then passes
 * them with the items and the data context to CummulativeResultManager and registers the resulting
 * list as CReport. The layout depends on the report type: CUMMULATIVERESULT2 uses
 * CummulativeResult2, and the other three accepted types use the detailed layout. The fax version
 * is always CummulativeResult2Fax.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.BusinessLogic.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.DataTransferObjects.Reports.Microbiology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology;
using MIVITIX.LIS.Reports.Express.ViewModels.Cummulative;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class CumulativeResultBuilder : ReportBuilderExpress<CummulativeDataViewModel>
    {
        /// <summary>
        /// These are owner-parameter keys that the caller must set before the report is built.
        /// </summary>
        private const string PendingResult = "pendingResult";
        private const string QuantityColumns = "quantityColumns";

        public CumulativeResultBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            switch (type)
            {
                case ReportTypeEnum.CUMMULATIVERESULT2:
                case ReportTypeEnum.CUMMULATIVERESULT:
                case ReportTypeEnum.CummulativeResultReportA:
                case ReportTypeEnum.CummulativeResultReportB:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<CummulativeDataViewModel> items)
        {
            // Main DataSource
            int quantityColumns = this.GetQuantityColumns();
            bool pendingResult = this.GetPendingResult();

            // The manager does the shaping. ToList turns it into the non-generic list that the
            // data source receives.
            IList oItems = new CummulativeResultManager(items, quantityColumns, context, this.GetStartDate(), this.GetEndDate(), pendingResult).ToList();
            AddDataSource(DataSets.CReport, oItems);
        }

        protected override XtraReport GetReport()
        {
            // Only CUMMULATIVERESULT2 gets the compact layout. CUMMULATIVERESULT and the A and B
            // variants all fall through to CummulativeDetailedResult.
            if (this.Type == ReportTypeEnum.CUMMULATIVERESULT2)
                return new CummulativeResult2();
            else
                return new CummulativeDetailedResult();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new CummulativeResult2Fax();
        }

        private DateTime? GetStartDate()
        {
            // The stored value must be a DateTime or null. Any other type makes the cast throw.
            return (DateTime?)this.GetOwnerParameter(OwnerParametersKeys.Start);
        }

        private DateTime? GetEndDate()
        {
            return (DateTime?)this.GetOwnerParameter(OwnerParametersKeys.End);
        }

        private int GetQuantityColumns()
        {
            int columns;
            // ToString is called on the stored value, so it must not be null. Example: "3" gives
            // 3, while "abc" or "" fails to parse and leaves 0.
            int.TryParse(this.GetOwnerParameter(CumulativeResultBuilder.QuantityColumns).ToString(), out columns);
            return columns;
        }

        private bool GetPendingResult()
        {
            bool pendingResult;
            // A boxed true gives "True", which parses to true. Any text other than a
            // case-insensitive "true" or "false" leaves the flag false.
            bool.TryParse(this.GetOwnerParameter(CumulativeResultBuilder.PendingResult).ToString(), out pendingResult);
            return pendingResult;
        }
    }
}
