/*
 * One internal comment on a case, with its timestamp preformatted as text.
 */
namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class CaseInternalCommentViewModel
    {
        public string Text { get; set; }

        public string UserFullName { get; set; }

        public string DateAndTime { get; set; }
    }
}
