/*
 * Outcome of one LIS online transmission; date and time are strings that are passed through
 * unformatted.
 */
namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class LISOnlineSendingViewModel
    {
        public string FullName { get; set; }

        public string Destination { get; set; }

        public bool Success { get; set; }

        public string ExtendedStatus { get; set; }

        public string CreationTime { get; set; }

        public string CreationDate { get; set; }
    }
}
