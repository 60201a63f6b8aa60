/*
 * Holds a single free-text Comments value, null until assigned.
 */
namespace App.Billing
{
    internal class CommentHolder
    {
        public string Comments { get; set; }
    }
}
