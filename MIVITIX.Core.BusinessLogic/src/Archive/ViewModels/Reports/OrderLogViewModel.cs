/*
 * Holds one order log row: client, order and patient details as preformatted strings, a text
 * listing of the order's root tests, a report comment and a cancellation reason. Only StatusValue
 * keeps a typed OrderStatus instead of text, so it is formatted wherever the row is displayed.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class OrderLogViewModel
    {
        public int Id { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string ClientAddress { get; set; }

        public string CollectionDate { get; set; }

        public string OrderDate { get; set; }

        public string CodeValue { get; set; }

        public string PatientFullName { get; set; }

        public string PatientCode { get; set; }

        public string PatientDob { get; set; }

        public string PatientRoomAndBed { get; set; }

        public string UnitName { get; set; }

        public string RootTestsDisplay { get; set; }

        public string ReportComment { get; set; }

        public OrderStatus StatusValue { get; set; }

        public string CancellationReason { get; set; }
    }
}
