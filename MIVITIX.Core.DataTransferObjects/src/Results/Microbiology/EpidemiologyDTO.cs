using System;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    /// <summary>
    /// Class EpidemiologyDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Microbiology.LISDTO" />
    public class EpidemiologyDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the client identifier.
        /// </summary>
        /// <value>The client identifier.</value>
        public int? ClientId { get; set; }
        /// <summary>
        /// Gets or sets the name of the client.
        /// </summary>
        /// <value>The name of the client.</value>
        public string ClientName { get; set; }
        /// <summary>
        /// Gets or sets the monthly average census.
        /// </summary>
        /// <value>The monthly average census.</value>
        public int MonthlyAverageCensus { get; set; }
        /// <summary>
        /// Gets or sets the nosocomial infections.
        /// </summary>
        /// <value>The nosocomial infections.</value>
        public int NosocomialInfections { get; set; }
        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>The year.</value>
        public int Year { get; set; }
        /// <summary>
        /// Gets or sets the month.
        /// </summary>
        /// <value>The month.</value>
        public int Month { get; set; }
        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTime Date => new DateTime(this.Year, this.Month, Math.Min(DateTime.Now.Day, DateTime.DaysInMonth(this.Year, this.Month)));
    }
}
