/*
 * Projects an order, or an order-test link through its order, into the small report view model
 * holding code, patient name and birth date.
 */
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.LIS.Messaging.Email.Render.Extensions
{
    public static class ReportRuleProjection
    {
        public static ReportRuleViewModel Order2ReportRuleViewModelProjection(this Order x)
        {
            var vm = new ReportRuleViewModel
            {
                Code = x.CodeValue,
                BirthDay = x.PatientDOB().HasValue ? x.PatientDOB().Value.ToShortDateString() : "",
                Patient = x.PatientName(),
            };
            return vm;
        }


        public static ReportRuleViewModel M2MOrderTest2ReportRuleViewModelProjection(this M2MOrderTest x)
        {
            // Reuses the order projection so both sources give identical output.
            return x.Order.Order2ReportRuleViewModelProjection();
        }


    }
}
