/*
 * Formats an organism as its name, adding its code in brackets when one exists.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class OrganismExtension
    {
        public static string NameAndCode(this Organism self)
        {
            // A null or empty Code gives the bare Name; otherwise Name "X" and Code "7" give
            // "X....[7]".
            if (string.IsNullOrEmpty(self.Code))
                return self.Name;

            return self.Name + "....[" + self.Code + "]";
        }
    }
}
