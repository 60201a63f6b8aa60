/*
 * Turns pricing rules into flat price-list rows. Each row holds the rule's item name, client,
 * patient, bill type, payer and price, with the ALL marker wherever a rule leaves one of these
 * empty. The rows are sorted by description and then registered as an unnamed data source.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class PriceListReportBuilder : ReportBuilder<PricingRule>
    {
        /// <summary>
        /// Shown in place of a null client, patient, bill type or payer.
        /// </summary>
        private const string All = "ALL";

        public PriceListReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            // Only the PriceList type is accepted; every other type throws
            // InvalidOperationException.
            switch (type)
            {
                case ReportTypeEnum.PriceList:
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<PricingRule> items, IUnitOfWork context)
        {
            var itemData = items.Select(x =>
            {
                var item = x.ItemName();
                // Example: a rule with no client and no payer yields Client "ALL" and Payer "ALL",
                // while the other columns keep their names.
                var client = x.Client == null ? All : x.Client.Name;
                var patient = x.Patient == null ? All : x.Patient.FullName();
                var billType = x.BillType == null ? All : x.BillType.Name;
                var payer = x.Payer == null ? All : x.Payer.Name;

                var price = x.Price;

                return new
                {
                    Description = item,
                    Client = client,
                    Patient = patient,
                    BillType = billType,
                    Payer = payer,
                    Price = price
                };
            }).OrderBy(o=>o.Description).ToList();

            AddDataSource(itemData);
        }

        /// <summary>
        /// Returns the rules unchanged, so nothing is filtered out at this step.
        /// </summary>
        public override IEnumerable<PricingRule> FilterReportDataGeneric(IEnumerable<PricingRule> items)
        {
            return items;
        }
    }
}
