/*
 * Sets up the grid columns for rows of ChargeInsuranceDTO, binding each column to one property, or
 * to a nested property such as a physician name or a diagnosis code. A single fluent chain on the
 * given builder adds every column and pairs each property selector with a configuration delegate
 * from DelegateCache.Instance. Partway through the chain, the footer is switched on and a sum over
 * Amount is placed in it.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        /// <summary>
        /// Every column comes from this one chained statement, and each call's result receives the
        /// next call. Adding, removing or reordering a column therefore means editing a link of the
        /// chain.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<ChargeInsuranceDTO> builder)
        {
            // c is only a shorter name for builder, and the chain below works on that same builder
            // object.
            var c = builder;

            // Only the four diagnosis columns and the Modifier column pass a ninth argument, an
            // extra delegate: DelegateCache members for the diagnoses and this form's
            // BuildModifierText for the modifier. Every other text column passes null there, and
            // the Status column also passes null for its configuration delegate. Price is bound
            // twice, once as plain text and once through AddFormattedTextColumn, and NumberOfUnits
            // uses a masked column. EnableFooter takes a resource string looked up by a numeric
            // key. AddColumnSummary then totals Amount with DevExpress SummaryItemType.Sum, under
            // a second resource string.
            c.AddTextColumn(x => x.Id, DelegateCache.Instance.SortChargeInsuranceBySequence, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.position, DelegateCache.Instance.ConfigureChargeInsuranceSequenceColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ChargeTypeFormat, DelegateCache.Instance.ConfigureChargeInsuranceCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Charge, DelegateCache.Instance.ConfigureChargeInsuranceDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CptCode, DelegateCache.Instance.ConfigureChargeInsuranceModifierColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.OrderingPhysician.Name, DelegateCache.Instance.ConfigureChargeInsuranceUnitColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Diagnosis1.Code, DelegateCache.Instance.ConfigureChargeInsuranceRevenueCodeColumn, null, null, null, null, false, Priority2.None, DelegateCache.Instance.GetDiagnosis1Name, false)
                .AddTextColumn(x => x.Diagnosis2.Code, DelegateCache.Instance.ConfigureChargeInsuranceDiagnosis1Column, null, null, null, null, false, Priority2.None, DelegateCache.Instance.GetDiagnosis2Name, false)
                .AddTextColumn(x => x.Diagnosis3.Code, DelegateCache.Instance.ConfigureChargeInsuranceDiagnosis2Column, null, null, null, null, false, Priority2.None, DelegateCache.Instance.GetDiagnosis3Name, false)
                .AddTextColumn(x => x.Diagnosis4.Code, DelegateCache.Instance.ConfigureChargeInsuranceDiagnosis3Column, null, null, null, null, false, Priority2.None, DelegateCache.Instance.GetDiagnosis4Name, false)
                .AddTextColumn(x => x.Modifier, DelegateCache.Instance.ConfigureChargeInsuranceDiagnosis4Column, null, null, null, null, false, Priority2.None, BuildModifierText, false)
                .AddTextColumn(x => x.Pos, DelegateCache.Instance.HideChargeInsuranceUnitsColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Tos, DelegateCache.Instance.ConfigureChargeInsuranceQuantityColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Price, DelegateCache.Instance.FormatChargeInsuranceAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Price, DelegateCache.Instance.ConfigureChargeInsuranceChargeAmountColumn, null, null, null)
                .AddMaskedTextColumn(x => x.NumberOfUnits, DelegateCache.Instance.HideChargeInsuranceLineColumn, null, null, null)
                .AddTextColumn(x => x.Amount, DelegateCache.Instance.ConfigureAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                .EnableFooter(ResourceStrings.GetString2(346452))
                .AddColumnSummary(x => x.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(337777), null)
                .AddTextColumn(x => x.OrderNumber, DelegateCache.Instance.ConfigureTextColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ChargeType, DelegateCache.Instance.ConfigureChargeTypeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Status, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.PriceRuleId, DelegateCache.Instance.ConfigureOrderIdColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ChargeStatus, DelegateCache.Instance.ConfigureChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
