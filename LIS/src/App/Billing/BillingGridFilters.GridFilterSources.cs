/*
 * Builds the data sources and filters for a billing grid form. The charge selection in
 * chargeComboBox drives everything here: it is parsed into a BillingCharge, and it decides which
 * of the six option-id getters passes a lookup's selected row id through. The price rule grid uses
 * the priceRuleFilter expression, and the test and additional fee lookups are filled from
 * testService and additionalFeeService. For the price rule whose id is RowLimit.Value, bill type
 * ids and client ids are read through a short-lived PriceRuleService.
 */
using DevExpress.XtraEditors;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class BillingGridFilters : EntityEditForm
    {
        private BillingCharge GetSelectedCharge(ComboBoxEdit comboBoxEdit)
        {
            // Reads chargeComboBox rather than the comboBoxEdit argument. With no selected item,
            // SelectedIndex is cast straight to BillingCharge. Otherwise the item's text is parsed
            // by enum name through EnumHelper.
            return (null == chargeComboBox.SelectedItem) ? (BillingCharge)chargeComboBox.SelectedIndex :
                EnumHelper.StringToValue<BillingCharge>(chargeComboBox.SelectedItem.ToString());
        }
        private int? GetFirstOptionId(SearchLookUpEditor source)
        {
            // Returns the lookup's selected row id only when the selected text is exactly
            // "TEST_PRICE_TAB" (ordinal, case-sensitive); any other text or no selection gives
            // null.
            if (null != chargeComboBox.SelectedItem && chargeComboBox.SelectedItem.ToString() == "TEST_PRICE_TAB")
            {
                return source.SelectedRowId;
            }
            return null;
        }
        private int? GetSecondOptionId(SearchLookUpEditor source)
        {
            // Same gate as the first getter, keyed on "PRACTICE_PRICE_TAB".
            if (null != chargeComboBox.SelectedItem && chargeComboBox.SelectedItem.ToString() == "PRACTICE_PRICE_TAB")
            {
                return source.SelectedRowId;
            }
            return null;
        }
        private int? GetThirdOptionId(SearchLookUpEditor source)
        {
            // Same gate, keyed on "FEES_TAB".
            if (null != chargeComboBox.SelectedItem && chargeComboBox.SelectedItem.ToString() == "FEES_TAB")
            {
                return source.SelectedRowId;
            }
            return null;
        }
        private int? GetFourthOptionId(SearchLookUpEditor source)
        {
            // Same gate, keyed on "DOCTOR_PRICE_TAB".
            if (null != chargeComboBox.SelectedItem && chargeComboBox.SelectedItem.ToString() == "DOCTOR_PRICE_TAB")
            {
                return source.SelectedRowId;
            }
            return null;
        }
        private int? GetFifthOptionId(SearchLookUpEditor source)
        {
            // Same gate, keyed on "AMOUNT_PAID_AT".
            if (null != chargeComboBox.SelectedItem && chargeComboBox.SelectedItem.ToString() == "AMOUNT_PAID_AT")
            {
                return source.SelectedRowId;
            }
            return null;
        }
        private int? GetSixthOptionId(SearchLookUpEditor source)
        {
            // Unlike the other five getters, the key here comes from a resource string instead of
            // a literal.
            if (null != chargeComboBox.SelectedItem && chargeComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(351876))
            {
                return source.SelectedRowId;
            }
            return null;
        }
        /// <summary>
        /// Metodo para mostrar los datos en el grid
        /// </summary>
        private void ApplyPriceRuleGridFilter(EntityGridController<BillingPriceRuleDTO, BillingPriceRuleGridDTO> gridController)
        {
            // The grid is filtered by the single priceRuleFilter expression and allows
            // multi-select. Only the Item and StatusFormatted columns get formatting delegates
            // from DelegateCache; the other three columns show raw values.
            gridController.SetFilter(new Expression<Func<BillingPriceRuleDTO, bool>>[] { priceRuleFilter })
                .WithMultiSelect(true)
                .AddColumn<string>(t => t.Name, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn<BillingCharge>(t => t.Charge, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(t => t.Item, DelegateCache.Instance.SetPriceRuleCaption, null, null, null, false, Priority2.None, null, false)
                .AddColumn<decimal>(t => t.Price, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(t => t.StatusFormatted, DelegateCache.Instance.SetPriceRuleLabel, null, null, null, false, Priority2.None, null, false);
        }
        private List<int> GetBillTypeIds()
        {
            // A new service instance is created on every call and is not kept on the form.
            var tempService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>();
            try
            {
                // RowLimit.Value is used as the price rule id, so RowLimit must hold a value.
                // ToList builds the list before the finally block disposes the service.
                return tempService.GetById(RowLimit.Value).BillTypes.ToList();
            }
            finally
            {
                // Runs even when GetById throws, so the service is released on failure too.
                tempService?.Dispose();
            }
        }
        private List<int> GetClientIds()
        {
            // Mirrors GetBillTypeIds, with its own service instance per call.
            var tempService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>();
            try
            {
                // Same precondition on RowLimit; this reads the rule's Clients instead of its
                // BillTypes.
                return tempService.GetById(RowLimit.Value).Clients.ToList();
            }
            finally
            {
                tempService?.Dispose();
            }
        }

        #region Api GetTest
        private void ApplyTestGridFilter(LookupEditor<TestWithoutRelationsDTO> lookupEditor)
        {
            // Loads every test from testService. The same resource key is passed as the source's
            // third argument and as the value member, and a second key names the display member.
            lookupEditor.SetSource(testService.GetAll(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn<string>(t => t.Code, null, null, null, null)
                .AddColumn<string>(t => t.Name, null, null, null, null)
                .AddColumn<string>(t => t.StatusFormatted, DelegateCache.Instance.ConfigureTestValue, null, null, null);
        }
        #endregion Api GetTest

        #region Api AditionalFees
        private void ApplyAdditionalFeeGridFilter(LookupEditor<AditionalFeeDTO> lookupEditor)
        {
            // Same lookup layout as the test lookup, except the rows come from
            // additionalFeeService and the status column uses ResetAdditionalFeeValue.
            lookupEditor.SetSource(additionalFeeService.GetAll(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn<string>(t => t.Code, null, null, null, null)
                .AddColumn<string>(t => t.Name, null, null, null, null)
                .AddColumn<string>(t => t.StatusFormatted, DelegateCache.Instance.ResetAdditionalFeeValue, null, null, null);
        }
        #endregion Api AditionalFees
    }
}
