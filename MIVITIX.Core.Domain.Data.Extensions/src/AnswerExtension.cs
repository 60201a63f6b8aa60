/*
 * Treats an Answer as answered only when its Text is neither null nor empty; whitespace alone
 * still counts as answered.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class AnswerExtension
    {
        public static bool IsAnswered(this Answer self)
        {
            return !string.IsNullOrEmpty(self.Text);
        }
    }
}
