/*
 * Converts an Order into the flat OrderInfoViewModel, formatting its dates, physicians, specimens,
 * collector, case id and status. Both public entry points share one private mapping.
 * GetPathologyOrder may then replace the status category when the order has no pathology-type
 * tests, is Reportable and carries a reportable result comment. Before any fields are mapped,
 * GetReportedDate picks the reported date according to the order status.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.Extensions;
using MIVITIX.LIS.Reports.Express.Utils;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using EnumHelper = MIVITIX.Core.BusinessLogic.Utils.EnumHelper;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public static class OrderInfoManager
    {
        /// <summary>
        /// Plain mapping: the status category comes straight from the order status.
        /// </summary>
        public static OrderInfoViewModel Get(Order o, IEnumerable<PhysicianOrderDTO> physicians = null) => GetOrderInfoViewModel(o, physicians);

        public static OrderInfoViewModel GetPathologyOrder(Order o, IEnumerable<PhysicianOrderDTO> physicians = null)
        {
            // True when none of the order's tests is histology, non-gyn, gyn or per-cytology, or
            // immunohistochemistry; an order with no tests also gives true.
            var allTestAreNotPathology = !o.Tests.Any(t => t.Test.Type == TestType.Histology || t.Test.Type == TestType.NonGynCytology || t.Test.Type == TestType.GynCytology || t.Test.Type == TestType.Percytology || t.Test.Type == TestType.Immunohistochemistry);
            var viewModel = GetOrderInfoViewModel(o, physicians);
            if (allTestAreNotPathology && o.Status.Equals(OrderStatus.Reportable))
            {
                // Tests without a ValidRun are skipped, as they have no result comments to check.
                var anyCommentReport = o.Tests.Where(t => t.ValidRun != null).SelectMany(t => t.ValidRun.ResultComments).Any(c => c.Status==PathologyReportStatus.Reportable);
                if (anyCommentReport)
                {
                    // Overrides the category that the shared mapping derived from the order status
                    // with the report-in-part value.
                    viewModel.StatusCategoryOrder = EnumHelper.ValueToString(OrderCategoryStatus.ReportInPart, true);
                }
            }
            return viewModel;
        }

        private static OrderInfoViewModel GetOrderInfoViewModel(Order o, IEnumerable<PhysicianOrderDTO> physicians = null)
        {
            // Null for any status that GetReportedDate does not list.
            var maxDate = GetReportedDate(o);
            var orderInfo = new OrderInfoViewModel
            {
                Id = o.Id,
                Code = o.CodeValue
            };

            orderInfo.PatientPrimaryPhysicianName = o.PatientPrimaryPhysicianName();
            orderInfo.CollectionSitesDisplayText = o.CollectionSitesDisplayText();
            orderInfo.CollectionDate = o.CollectionDate.ToShortDate();
            orderInfo.CollectionDateTime = o.CollectionDate.ToLongDate();
            orderInfo.ReceivedDate = o.ReceivedDate.ToShortDate();
            orderInfo.ReceivedDateTime = o.ReceivedDate.ToLongDate();
            orderInfo.ReportedDate = maxDate.ToShortDateUtc();
            orderInfo.ReportedDateTime = maxDate.ToLongDateUtc();
            orderInfo.ReleasedDate = o.ReleasedDate.ToShortDateUtc();
            orderInfo.StatusValue = o.Status.ToString();
            orderInfo.OrderDate = o.OrderDate.ToShortDate();
            orderInfo.SpecimenTypes = o.Specimens != null ? string.Join(", ", o.Specimens.Select(s => s.Name())) : string.Empty;
            // A supplied physician list takes precedence over the order's own physicians, even
            // when that list is empty but not null.
            orderInfo.OrderingPhysician = physicians != null ? ReportHelpers.JoinPhysicianNames(physicians) : ReportHelpers.GetOrderingPhysicians(o.Physicians);
            orderInfo.StatusCategoryOrder = o.Status.GetCategoryStatusOrder();
            orderInfo.IsCanceled = o.Status == OrderStatus.Canceled;
            // An internal collector's full name comes first; otherwise the free-text external
            // collector is used, and if that is empty too the field is empty.
            orderInfo.CollectedBy = o.CollectedBy != null ? o.CollectedBy.GetFullName() : !string.IsNullOrEmpty(o.ExternalCollectedBy) ? o.ExternalCollectedBy : string.Empty;
            orderInfo.CaseId = GetFormattedCaseId(o);
            orderInfo.OrderStatus = o.Status;
            orderInfo.Priority = o.Priority;
            orderInfo.Fasting = o.Fasting?.ToString() ?? string.Empty;
            return orderInfo;
        }

        private static string GetFormattedCaseId(Order o)
        {
            string formattedCaseId = "";
            // Prefix codes are concatenated with no separator between them, since formattedCaseId
            // is still empty at this point.
            string prefixCodes = string.Join(formattedCaseId, o.PrefixesPathology.Select(p => p.Code).ToArray());
            // For example, prefixes S and H with code 123 give "SH - 123"; with no prefixes the
            // result is just "123".
            return prefixCodes  + (string.IsNullOrEmpty(prefixCodes) ? string.Empty : " - ") + o.CodeValue;
        }

        /// <summary>
        /// Orders that are resulting in progress, reported or corrected use the latest release date
        /// among their released tests. Released orders use the order's own release date. Every
        /// other status gives null.
        /// </summary>
        private static DateTime? GetReportedDate(Order o)
        {
            switch (o.Status)
            {
                case OrderStatus.ResultingInProgress:
                case OrderStatus.Reported:
                case OrderStatus.Corrected:
                    return o.Tests.Where(t => t.Released)
                                             .Max(t => t.ReleasedDate);
                case OrderStatus.Released:
                    return o.ReleasedDate;
                default:
                    return null;
            }
        }
    }
}
