/*
 * Represents a patient collection letter with its stored level and sending status, plus a level
 * computed from the billed date and a guarantor name. The constructor creates both responsible
 * parties, so the null fallbacks in GarantorName apply only after a caller sets one of them to
 * null.
 */
#region Using Directives

using System;
using MIVITIX.Core.Shared.Enums.Transactions;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class CollectionLetterDTO : InvoicePatientDTO
    {
        #region Constructors

        public CollectionLetterDTO()
        {
            this.ResponsiblePartyContact = new ResponsiblePartyDTO();
            this.ResponsiblePartyAttorney = new ResponsiblePartyDTO();
        }

        #endregion

        #region Public Properties

        public BillingCollectionLetterLevel ActualLetterLevel { get; set; }

        public BillingSendingStatus SendingStatus { get; set; }

        public ResponsiblePartyDTO ResponsiblePartyContact
        {
            get { return base.ResponsiblePartyContact; }
            set { base.ResponsiblePartyContact = value; }
        }

        public ResponsiblePartyDTO ResponsiblePartyAttorney
        {
            get { return base.ResponsiblePartyAttorney; }
            set { base.ResponsiblePartyAttorney = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the first boundary uses this constant. The 60-day and 90-day boundaries are
        /// literals, so changing this value moves only the first boundary.
        /// </summary>
        private const int LevelInterval = 30;

        public BillingCollectionLetterLevel LetterLevel
        {
            get
            {
                var freeDays = DateTime.Today.Subtract(new TimeSpan(LevelInterval, 0, 0, 0));
                var freeSixtyDays = DateTime.Today.Subtract(new TimeSpan(60, 0, 0, 0));
                var freeNinetyDays = DateTime.Today.Subtract(new TimeSpan(90, 0, 0, 0));

                // The checks run oldest first, using strict less-than against cutoffs at midnight.
                // A bill from 95 days ago gives Third, 70 days gives Second, 45 days gives
                // Initial, and 30 calendar days or fewer gives First.
                if (this.BilledDate < freeNinetyDays)
                {
                    return BillingCollectionLetterLevel.Third;
                }
                if (this.BilledDate < freeSixtyDays)
                {
                    return BillingCollectionLetterLevel.Second;
                }
                if (this.BilledDate < freeDays)
                {
                    return BillingCollectionLetterLevel.Initial;
                }

                return BillingCollectionLetterLevel.First;
            }
        }

        public string GarantorName
        {
            get
            {
                // The attorney is used only when the contact object itself is null. A contact
                // whose GuarantorName is empty or null still wins.
                if (this.ResponsiblePartyContact == null)
                {
                    if (this.ResponsiblePartyAttorney == null)
                    {
                        return string.Empty;
                    }
                    return this.ResponsiblePartyAttorney.GuarantorName;
                }
                return this.ResponsiblePartyContact.GuarantorName;
            }
        }

        #endregion
    }
}
