/*
 * Order-level view of microbiology results, holding order, status, client and patient fields
 * together with the order's microbiology test results. RootTestsFormatted turns those tests into
 * one display string of top-level test names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class OrderMicrobiologyResultDTO : LISDTO
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? OrderCollectionDate { get; set; }
        public string OrderReportComments { get; set; }
        public OrderStatus Status { get; set; }
        public string ClientName { get; set; }
        public string PatientCode { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public DateTime? PatientDoB { get; set; }
        public string PatientUnit { get; set; }

        public IEnumerable<MicrobiologyResultTestDTO> Tests { get; set; }

        public string RootTestsFormatted
        {
            get
            {
                // A null Tests makes rootTests null and yields an empty string. Otherwise, tests A
                // (Level 0), B (Level 1) and C (Level 0, cancelled) give "A", and no match also
                // gives "".
                var rootTests = Tests?.Where(t => !t.Cancelled && t.Level == 0);
                if (rootTests == null)
                    return string.Empty;
                return string.Join("; ", rootTests.Select(t => t.TestName));
            }
        }
    }
}
