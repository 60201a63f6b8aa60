/*
 * Records one month's average census and nosocomial infection count, optionally for a client;
 * Month and Year are plain integers with no range check here.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.Entities.Reports
{
    public class Epidemiology : LISEntity
    {
        public int? ClientId { get; set; }

        public virtual Client Client { get; set; }

        public int MonthlyAverageCensus { get; set; }
        public int NosocomialInfections { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        public string Comment { get; set; }
        public bool FillWithClient { get; set; }
    }
}
