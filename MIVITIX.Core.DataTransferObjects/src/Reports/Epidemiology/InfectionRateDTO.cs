/*
 * Holds one month's infection count and census for a client, and derives an integer rate and a
 * short month name.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using System;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class InfectionRateDTO : EpidemiologyBaseDTO
    {
        public ClientDTO Client { get; set; }
        public int Month { get; set; }

        public int Year { get; set; }

        public int Infections { get; set; }

        public int Census { get; set; }

        public int InfectionRate
        {
            get
            {
                if (Census != 0)
                {
                    // Integer division cuts off the fraction: 7 infections with a census of 300
                    // gives 700 / 300 = 2. Zero census returns 0 instead of dividing by zero.
                    return (Infections * 100) / Census;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Month must be 1 to 12, or the DateTime constructor throws ArgumentOutOfRangeException;
        /// the year is fixed and only picks a valid date. "MMM" gives the culture's abbreviated
        /// month name.
        /// </summary>
        public string MonthName => (new DateTime(2000, Month, 1)).ToString("MMM");
    }
}
