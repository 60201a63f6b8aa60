/*
 * Holds the data for one balance view: a date, a Letter number, a decimal balance, billing info
 * and a transaction sequence. Each value sits in a private field behind a plain get/set property
 * with no checks.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class BalanceViewModel
    {
        private string _secretCode;
        private DateTime _date;
        private int _letter;
        private decimal _balance;

        private MIVITIX.LIS.Reports.Express.ViewModels.Base.BillingInfoViewModel _bill;
        private IEnumerable<TransactionViewModel> _transactions;

        public BalanceViewModel() {  }

        public string SecretCode { get { return _secretCode; } set { _secretCode = value; } }

        public DateTime Date { get { return _date; } set { _date = value; } }

        public int Letter { get { return _letter; } set { _letter = value; } }

        public decimal Balance { get { return _balance; } set { _balance = value; } }

        public MIVITIX.LIS.Reports.Express.ViewModels.Base.BillingInfoViewModel Bill { get { return _bill; } set { _bill = value; } }
        
        /// <summary>
        /// Transactions stays null until it is set, because the constructor assigns nothing.
        /// </summary>
        public IEnumerable<TransactionViewModel> Transactions { get { return _transactions; } set { _transactions = value; } }

    }
}
