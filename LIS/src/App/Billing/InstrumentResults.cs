/*
 * Plain holder pairing an instrument code with its order results; neither property is validated,
 * and OrderResults stays null until assigned.
 */
using System.Collections.Generic;
using MIVITIX.LIS.Interfaces;

namespace App.Billing
{
    internal class InstrumentResults
    {
        private string instrumentCode;
        private List<IOrderResult> orderResults;

        public InstrumentResults()
        {

        }

        public string InstrumentCode
        {
            get { return instrumentCode; }
            set { instrumentCode = value; }
        }

        public List<IOrderResult> OrderResults
        {
            get { return orderResults; }
            set { orderResults = value; }
        }
    }
}
