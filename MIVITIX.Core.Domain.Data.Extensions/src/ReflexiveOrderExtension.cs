/*
 * Produces display strings for a reflexive order: its child tests' short names as a
 * comma-separated list, and its patient and client names. Each method returns an empty string when
 * the related data is missing.
 */
namespace MIVITIX.Core.Domain.Data.Extensions
{
    using System.Linq;

    using Entities.Rules.Reflexives;

    public static class ReflexiveOrderExtension
    {
        public static string TestsDisplayText(this ReflexiveOrder self)
        {
            if (self.ChildTests == null || self.ChildTests.Count == 0)
            {
                return "";
            }

            // Each name is followed by ", ", so tests "A" and "B" first build "A, B, ". The
            // trailing two characters are then cut to give "A, B".
            string _result = self.ChildTests.Aggregate("",
                (current, test) => current + (test.ShortName + ", "));

            if (_result.Length > 1)
            {
                _result = _result.Substring(0, _result.Length - 2);
            }
            return _result;
        }

        public static string PatientName(this ReflexiveOrder self)
        {
            // Returns an empty string when there is no patient; otherwise the name comes from the
            // patient's FullName extension.
            if (self.Patient == null)
            {
                return string.Empty;
            }

            return self.Patient.FullName();
        }

        public static string ClientName(this ReflexiveOrder self)
        {
            if (self.Client == null)
            {
                return string.Empty;
            }

            return self.Client.Name;
        }
    }
}
