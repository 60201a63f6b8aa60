/*
 * Optional attention line and comment passed to the report rule template.
 */
namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class AttentionViewModel
    {
        public string Attention { get; set; }

        public string Comment { get; set; }
    }
}
