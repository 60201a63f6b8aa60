using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class DestinationHelper
    {

        /// <summary>
        /// Adds a new destination
        /// </summary>
        /// <param name="repository">The destination repository</param>
        /// <param name="code">The destination code resulted from the Client or the Patient code</param>
        /// <param name="name">The client or patient name</param>
        /// <param name="type">The destination type, it can be Email or Fax</param>
        /// <param name="value">The email address or the fax number</param>
        /// <returns>The new destination</returns>
        public static Destination AddDestination(this IRepository<Destination> repository, string code, string name, DestinationType type, string value)
        {
            // A null, empty or blank name yields null and nothing is inserted, so callers must
            // check the result.
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            // Code pattern is "<code>-<first letter of type>-<n>". For example, code "C12" with
            // active email destinations starting with "C12-E" whose highest number is 2 gives "C12-E-3".
            Destination p = repository.New();

            //calculate the destination code
            string mcode = code + "-" + type.ToString().Substring(0, 1);

            // get the highest sequence number of destinations which start with the new code
            int totalCount = repository.GetActives()
                .Where(m => m.Code.StartsWith(mcode + "-"))
                .Select(m => m.Code)
                .ToList()
                .Select(c => { int n; return int.TryParse(c.Substring(mcode.Length + 1), out n) ? n : 0; })
                .DefaultIfEmpty(0)
                .Max();

            // The sequence number follows the highest number used by active rows.
            p.Code = mcode + "-" + (totalCount + 1);
            p.ShortName = name;
            p.DestinationName = string.Format("{0} {1}", name, type);
            p.Type = type;
            // Any type other than Email or Fax sets neither the email nor the fax field.
            switch (type)
            {
                case DestinationType.Email:
                    p.Email = value;
                    break;
                case DestinationType.Fax:
                    p.Fax = value;
                    // Fax destinations always get a baud rate of 9600. Email ones leave it unset.
                    p.BaudRate = 9600;
                    break;
            }

            //finally adds the new destination
            repository.Insert(p);

            return p;
        }

        /// <summary>
        /// Determines if a destination exist based in the email address or fax number
        /// </summary>
        /// <param name="repository">The destination repository</param>
        /// <param name="code">The client's/patient's code</param>
        /// <param name="value">The email address or fax number</param>
        /// <param name="type">The destination type, it can be Email or Fax</param>
        /// <returns>Whether the destination exist or not</returns>
        public static bool ExistDestination(this IRepository<Destination> repository, string code, string value, DestinationType type)
        {
            // Only active destinations of the given type are searched. The value is matched
            // exactly against the field belonging to that type.
            var query = repository.GetActives().Where(m => m.Type == type);

            query = 
                type == DestinationType.Email ? 
                    query.Where(m => m.Email == value) : 
                    query.Where(m => m.Fax == value);

            // The code is matched as a substring anywhere in the destination code, not as a
            // prefix.
            return query.Any(m => m.Code.Contains(code));
        }
    }
}
