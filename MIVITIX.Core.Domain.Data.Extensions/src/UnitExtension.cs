/*
 * Builds a display string of a unit's room names, joined by commas.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class UnitExtension
    {
        public static string GetRoomDisplayText(this Unit unit)
        {
            // A null or empty room collection gives an empty string.
            if (unit.Rooms == null || unit.Rooms.Count == 0)
            {
                return "";
            }
            else
            {
                // Each name gets ", " appended, so rooms A and B give "A, B, ".
                var txt = unit.Rooms.Aggregate("", (current, ot) => current + ot.Name + ", ");
                if (txt.Length > 1)
                {
                    // Cutting the trailing ", " turns "A, B, " into "A, B".
                    txt = txt.Substring(0, txt.Length - 2);
                }

                return txt;
            }
        }
    }
}
