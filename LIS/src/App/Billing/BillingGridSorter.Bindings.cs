/*
 * Connects a payment posting rule editor to this form. The rule's fields are bound to the name,
 * effective date and bill type controls, and the form's handlers are registered on the editor. The
 * entity grid gets a filter, multi-select and two columns. A helper reads bill type ids from a
 * price rule service, using RowLimit.Value as the id.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingGridSorter : EntityEditForm
    {
        private void ConfigureBindings(EntityEditor2<PaymentPostingRuleDTO, BillingPaymentPostingRuleDetailsDTO, BillingPaymentPostingRuleGridDTO> editor)
        {
            // Each call returns the editor, so every registration in the chain applies to the same
            // instance. AllBillTypes is bound to billTypeList.SelectAll with a second selector of
            // !Enabled. BindAll maps the rule's BillTypes to the panel's SelectedIdsView.
            editor
                .AddSaved(LoadRuleIntoForm)
                .AddValueChanged(ApplyFormToRule)
                .AddValidating(ResetForm, true)
                .AddNewControls(new Control[] { actionBar, amountButton })
                .AddLoaded(ValidateRequiredFields)
                .BindControl<string, AdvancedTextEdit>(x => x.Name, nameEdit, control => control.Text, null)
                .BindControl<DateTime?, DateEdit>(x => x.EffectiveDate, effectiveDateEdit, control => (DateTime?)control.EditValue, null)
                .BindControl<bool, LookupPanel>(x => x.AllBillTypes, billTypeList, control => control.SelectAll, control => !control.Enabled)
                .BindAll<int, LookupPanel>(x => x.BillTypes.Select(y => y), billTypeList, control => control.SelectedIdsView)
                .AddGridLoaded(ApplyFilters);
        }

        private void ApplyFilters(EntityGridController<PaymentPostingRuleDTO, BillingPaymentPostingRuleGridDTO> grid)
        {
            // paymentFilter is the only expression in the filter array. The Status column's
            // caption is set by the lambda passed alongside StatusFormatted.
            grid
                .SetFilter(new Expression<Func<PaymentPostingRuleDTO, bool>>[] { paymentFilter })
                .WithMultiSelect(true)
                .AddColumn<string>(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.StatusFormatted, column => column.WithCaption("Status"), null, null, null, false, Priority2.None, null, false);
        }

        private void ShowQuantityManager()
        {
            amountButton.ShowUIManager(true);
        }

        private List<int> LoadBillTypes()
        {
            // A new service is created on each call and is disposed when the using block ends.
            // ToList copies the bill types before that happens.
            using (PriceRuleService priceRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>())
            {
                return priceRuleService.GetById(RowLimit.Value).BillTypes.ToList();
            }
        }
    }
}
