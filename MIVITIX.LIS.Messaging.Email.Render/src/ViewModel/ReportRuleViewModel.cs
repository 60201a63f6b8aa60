/*
 * One order row in the report rule and online sending emails.
 */
namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class ReportRuleViewModel
    {
        public string Code { get; set; }

        public string Patient { get; set; }

        public string BirthDay { get; set; }
    }
}
