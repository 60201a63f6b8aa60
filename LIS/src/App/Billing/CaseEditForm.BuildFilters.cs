namespace App.Billing {
    using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
    using System;
    using System.Linq.Expressions;

    internal partial class CaseEditForm : GridForm {
        /// <summary>
        /// Search filter factory of the case editor (ConfigureCaseBindings): a checked hold box keeps
        /// only the cases held that way; an unchecked one places no restriction.
        /// </summary>
        private Expression<Func<Case, bool>> BuildHoldFilter() {
            bool holdResult = holdResultCheck.Checked;
            bool holdBilling = holdBillingCheck.Checked;
            return entity => (!holdResult || entity.HoldResult) && (!holdBilling || entity.HoldBilling);
        }

        /// <summary>
        /// Search filter factory of the case editor: the filter the form was opened with
        /// (caseFilter), or every case when it was opened without one.
        /// </summary>
        private Expression<Func<Case, bool>> BuildSearchFilter() {
            return caseFilter ?? (entity => true);
        }
    }
}
