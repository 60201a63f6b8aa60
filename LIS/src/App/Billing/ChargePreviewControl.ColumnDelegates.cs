/*
 * Supplies the small callbacks used by the charge preview grid. Three reload handlers each rebuild
 * the charge list through RefreshCharges. The column callbacks set captions (looked up in
 * ResourceStrings by numeric key), focus, visibility, width, alignment and format through fluent
 * column builders. The query callbacks add Code and Name to a diagnosis query, and the mapping
 * functions convert between test, diagnosis and charge view models and their billing DTOs.
 */
#region Using Directives

using DevExpress.Utils;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion

namespace App.Billing
{
    internal partial class ChargePreviewControl : ExpressControlBase
    {
        /// <summary>
        /// Each of these three handlers calls RefreshCharges, so the charge list is rebuilt
        /// whichever change fires it.
        /// </summary>
        private void ReloadOnChangeA()
        {
            RefreshCharges();
        }

        private void ReloadOnChangeB()
        {
            RefreshCharges();
        }

        private void ReloadOnChangeC()
        {
            RefreshCharges();
        }

        private static void ConfigureChargeIntColumn(GridColumnBuilder2<ChargeViewModel, int> column)
        {
            // The column is configured but hidden and unfocusable, so users do not see or edit it
            // unless it is made visible elsewhere.
            column.WithCaption(ResourceStrings.GetString2(82514)).WithAllowFocus(false).WithVisible(false);
        }

        private static void ConfigureBillingChargeColumn(GridColumnBuilder2<ChargeViewModel, BillingCharge> column)
        {
            column.WithCaption(ResourceStrings.GetString2(350069)).WithAllowFocus(false);
        }

        private static void ConfigureChargeTextColumn(GridColumnBuilder2<ChargeViewModel, string> column)
        {
            // The width is fixed and set to 150, and focus is turned off.
            column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithAllowFocus(false).WithWidth(150);
        }

        private static void ConfigureChargeTextReadOnlyColumn(GridColumnBuilder2<ChargeViewModel, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(32972)).WithAllowFocus(false);
        }

        private static void SortDiagnosesByCodeAndName(IQueryBuilder2<DiagnosisViewModel> query)
        {
            // Code is added to the diagnosis query, then Name. The three methods below make the
            // same two calls, so each yields the same query shape.
            query.Include(x => x.Code, null).Include(x => x.Name, null);
        }

        private static void ThenSortDiagnosesByCodeAndName(IQueryBuilder2<DiagnosisViewModel> query)
        {
            query.Include(x => x.Code, null).Include(x => x.Name, null);
        }

        private static void ThenByDiagnosisDescending(IQueryBuilder2<DiagnosisViewModel> query)
        {
            query.Include(x => x.Code, null).Include(x => x.Name, null);
        }

        private static void AddDiagnosisNameSort(IQueryBuilder2<DiagnosisViewModel> query)
        {
            query.Include(x => x.Code, null).Include(x => x.Name, null);
        }

        private static void ConfigureChargeCodeColumn(GridColumnBuilder2<ChargeViewModel, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(408620)).WithAllowFocus(false);
        }

        private static void ConfigureChargeAmountColumn(GridColumnBuilder2<ChargeViewModel, decimal> column)
        {
            // Only a caption is set for amount and quantity, so focus and visibility are left to
            // the builder, unlike the unfocusable text columns above.
            column.WithCaption(ResourceStrings.GetString2(283215));
        }

        private static void ConfigureChargeQuantityColumn(GridColumnBuilder2<ChargeViewModel, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(408687));
        }

        private static void ConfigureChargePercentColumn(GridColumnBuilder2<ChargeViewModel, float> column)
        {
            // No caption is set here. The header is aligned to the far side, focus is off, the
            // width is 100, and the numeric format string comes from a resource key.
            column.WithHeaderAlignment(HorzAlignment.Far)
                .WithAllowFocus(false)
                .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957))
                .WithWidth(100);
        }

        private static void ConfigureBillModeColumn(GridColumnBuilder2<ChargeViewModel, BillingChargeBillMode> column)
        {
            column.WithCaption(ResourceStrings.GetString2(173193));
        }

        private static void ConfigureChargeNoteColumn(GridColumnBuilder2<ChargeViewModel, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(151298)).WithAllowFocus(false).WithVisible(false);
        }

        /// <summary>
        /// Builds a new DTO on each call, copying Id, ordering physician, parent, test type, level
        /// and price from the test view model.
        /// </summary>
        private static OrderBillingRuleTestDTO MapTestToBillingRuleDto(TestViewModel testViewModel) =>
            new OrderBillingRuleTestDTO
            {
                Id = testViewModel.Id,
                OrderingPhysicianId = testViewModel.OrderingPhysicianId,
                ParentId = testViewModel.ParentId,
                TestType = testViewModel.TestType,
                Level = testViewModel.Level,
                Price = testViewModel.Price
            };

        /// <summary>
        /// Only Id is carried into the DTO; the reverse mapping below copies Id, Code, Name and
        /// Active.
        /// </summary>
        private static DiagnosisDTO MapDiagnosisToDto(DiagnosisViewModel vm) =>
            new DiagnosisDTO
            {
                Id = vm.Id
            };

        private static DiagnosisViewModel MapDtoToDiagnosisViewModel(DiagnosisDTO dto) =>
            new DiagnosisViewModel
            {
                Id = dto.Id,
                Code = dto.Code,
                Name = dto.Name,
                Active = dto.Active
            };

        /// <summary>
        /// GetModifierCode reads Code without a null check and throws on null, so it expects
        /// modifiers that have already passed this check.
        /// </summary>
        private static bool HasModifier(ModifierViewModel modifier) => modifier != null;

        private static string GetModifierCode(ModifierViewModel modifier) => modifier.Code;

        /// <summary>
        /// Only a positive Id counts; a charge with Id zero or below returns false.
        /// </summary>
        private static bool ChargeHasId(ChargeViewModel charge) => charge.Id > 0;
    }
}
