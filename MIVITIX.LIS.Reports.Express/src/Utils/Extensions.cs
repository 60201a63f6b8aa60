/*
 * Turns an OrderStatus into a category label string. Four cases set the label, and every other
 * status keeps the ON_SCHEDULE text.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.Utils
{
    public static class Extensions
    {
        public static string GetCategoryStatusOrder(this OrderStatus orderstatus)
        {
            // This is the fallback for any status that no case below matches.
            string category = EnumHelper.ValueToString(OrderCategoryStatus.ON_SCHEDULE, true);

            switch (orderstatus)
            {
                case OrderStatus.AUTO_PAUSED:
                    // A literal is used here, unlike the EnumHelper text in the other cases.
                    category = "AUTO PAUSED";
                    break;

                case OrderStatus.AUTO_VALIDATED:
                    category = EnumHelper.ValueToString(OrderCategoryStatus.VALIDATE, true);
                    break;

                case OrderStatus.PAUSED:
                    category = EnumHelper.ValueToString(OrderCategoryStatus.ON_HOLD, true);
                    break;

                // PENDIENT falls through and gets the same "VALIDATED" label as VALIDATED.
                case OrderStatus.PENDIENT:
                case OrderStatus.VALIDATED:
                    category = "VALIDATED";
                    break;
            }

            return category;
        }
    }
}
