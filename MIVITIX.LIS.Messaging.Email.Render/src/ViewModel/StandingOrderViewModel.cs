/*
 * Groups the three values that BuildStandingOrderRequestMessageBody takes as separate arguments.
 */
namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class StandingOrderViewModel
    {
        public int    Count             { get; set; }
        public string StandingOrderLink { get; set; }
        public string Deployment        { get; set; }
    }
}
