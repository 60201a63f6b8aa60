/*
 * Shapes a sales commission report: one salesman with a total and a date span, then a list of
 * client entries, each holding that client's orders and per-diem invoices. Client, order and
 * per-diem items share the IComission amounts Billed, Cost, Paid and Comission. These are plain
 * settable values that nothing here computes or sums, so the code that fills them must keep the
 * totals consistent.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class SalesComissionViewModel
    {
        public SalesComissionViewModel() { }

        public int SalesmanId { get; set; }
        public string SalesmanName { get; set; }
        public Decimal TotalComission { get; set; }
        /// <summary>
        /// The constructor creates no list, so Clients stays null until it is assigned.
        /// </summary>
        public IList<SalescomissionClientItems> Clients { get; set; }
        /// <summary>
        /// The dates are held as already formatted text, not as DateTime values.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public Boolean AllInvoices { get; set; }
    }

    public class SalescomissionClientItems : IComission
    {

        public SalescomissionClientItems() { }
        /// <summary>
        /// This is set separately from Comission, and no relation between the two is enforced here.
        /// </summary>
        public Decimal SalesmanComission { get; set; }
        public ClientInfoViewModel Client { get; set; }
        public List<SalescomissionOrderItemviewModel> Orders { get; set; }
        public List<SalescomissionInvoicePerDiemItemviewModel> InvoicePerDiem { get; set; }
        public Decimal Billed {
            get; set;
        }
        public Decimal Cost {
            get; set;
        }
        public Decimal Paid {
            get; set;
        }
        public Decimal Comission {
            get; set;
        }
    }

    public class SalescomissionOrderItemviewModel : IComission
    {
        public SalescomissionOrderItemviewModel() { }
        /// <summary>
        /// The order points back to its client by id instead of by object reference.
        /// </summary>
        public int ClientId { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public OrderInfoViewModel Order { get; set; }
        public Decimal Billed {
            get; set;
        }
        public Decimal Cost {
            get; set;
        }
        public Decimal Paid {
            get; set;
        }
        public Decimal Comission {
            get; set;
        }
    }




    public class SalescomissionInvoicePerDiemItemviewModel : IComission
    {
        public SalescomissionInvoicePerDiemItemviewModel() { }
        /// <summary>
        /// As with order items, the client is linked by id only.
        /// </summary>
        public int ClientId { get; set; }
        public String InvoiceCode { get; set; }
        public Decimal Billed {
            get; set;
        }
        public Decimal Cost {
            get; set;
        }
        public Decimal Paid {
            get; set;
        }
        public Decimal Comission {
            get; set;
        }
    }
}
