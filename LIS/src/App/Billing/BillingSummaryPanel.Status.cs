using MIVITIX.Core.BusinessLogic.Enums;

namespace App.Billing
{
    internal partial class BillingSummaryPanel
    {
        /// <summary>
        /// The record status the status radio group selects, read the way ApplyStatusFilter reads
        /// it: index 0 is active, 1 inactive, any other index (none chosen included) all records.
        /// </summary>
        public EntityStatus Status
        {
            get
            {
                if (choiceGroup.SelectedIndex == 0)
                {
                    return EntityStatus.Active;
                }

                if (choiceGroup.SelectedIndex == 1)
                {
                    return EntityStatus.Inactive;
                }

                return EntityStatus.Both;
            }
        }
    }
}
