using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace App.Billing
{
    internal partial class PayerEditorBinder
    {
        /// <summary>
        /// Cached readers, queries and column setups of the payer editor: each control reader
        /// returns the value the bound payer property takes.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal IQueryable<BillingPayer> PassThroughPayers(IQueryable<BillingPayer> payers) => payers;

            internal IQueryable<BillingPayer> SortPayers(IQueryable<BillingPayer> payers) => payers.OrderBy(payer => payer.Code);

            internal IQueryable<PayerDTO> SelectPayerDtos(IQueryable<BillingPayer> payers) => PayerService.Projection()(payers);

            internal void AutoSizePayerCodeColumn(GridColumnBuilder2<PayerDTO, string> column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);

            internal void SetPayerCodeCaption(GridColumnBuilder2<PayerDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            internal string GetEditorText(AdvancedTextEdit edit) => edit.Text;

            internal bool IsChecked(CheckEdit check) => check.Checked;

            internal int? GetZipCodeId(ExpressAddressControl address) => address.ZipCodeId;
            internal string GetZipCodeExtra(ExpressAddressControl address) => address.ZipCodeExtra;
            internal int? GetCityId(ExpressAddressControl address) => address.CityId;
            internal int? GetStateId(ExpressAddressControl address) => address.StateId;
            internal int? GetCountryId(ExpressAddressControl address) => address.CountryId;
        }
    }
}
