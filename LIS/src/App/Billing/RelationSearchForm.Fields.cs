/*
 * Holds the minimum selection count and cancel flag checked on close, plus the saved grid filters.
 */
namespace App.Billing
{
    using DevExpress.Data.Filtering;

    internal partial class RelationSearchForm
    {
        private int m_minumSelectForOk;
        private bool allowCancel;
        private CriteriaOperator savedCriteriaLeft;
        private CriteriaOperator savedCriteriaRight;
    }
}
