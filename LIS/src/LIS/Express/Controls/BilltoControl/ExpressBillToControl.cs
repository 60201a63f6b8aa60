using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls.BilltoControl
{
    /// <summary>
    /// The bill-to choice of the billing screens (BillingOrdersForm, BillingDatesForm, OrderBillingForm,
    /// MissingInformationForm): whom to bill (insurance, client, patient; optionally "any" or "same as now"), the bill
    /// type and, for insurance, the payer.
    /// </summary>
    public class ExpressBillToControl : XtraUserControl
    {
        private readonly ComboBoxEdit billToCombo = new ComboBoxEdit { Dock = DockStyle.Top };
        private readonly LookUpEdit billTypeLookup = new LookUpEdit { Dock = DockStyle.Top };
        private readonly LookUpEdit payerLookup = new LookUpEdit { Dock = DockStyle.Top };

        public event EventHandler BillToChanged;

        public ExpressBillToControl()
        {
            Controls.Add(payerLookup);
            Controls.Add(billTypeLookup);
            Controls.Add(billToCombo);
            billToCombo.Properties.Items.AddRange(new object[] { BillingType.Insurance, BillingType.Client, BillingType.Patient });
            billToCombo.SelectedIndexChanged += (s, e) =>
            {
                payerLookup.Enabled = BillTypeSelected == BillingType.Insurance;
                BillToChanged?.Invoke(this, EventArgs.Empty);
            };
            billTypeLookup.EditValueChanged += (s, e) => BillToChanged?.Invoke(this, EventArgs.Empty);
            payerLookup.EditValueChanged += (s, e) => BillToChanged?.Invoke(this, EventArgs.Empty);
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            var services = GlobalConfiguration.Current.Services.Get<IProviderService>();
            using (var billTypes = services.Create<BillTypeService>())
                Bind(billTypeLookup, billTypes.GetActives().ToList());
            using (var payers = services.Create<PayerService>())
                Bind(payerLookup, payers.GetActives().ToList());
        }

        private static void Bind(LookUpEdit lookup, object rows)
        {
            lookup.Properties.DataSource = rows;
            lookup.Properties.ValueMember = "Id";
            lookup.Properties.DisplayMember = "Name";
        }

        /// <summary>Adds the "any" bill-to entry (reports that do not narrow by bill-to) and selects it.</summary>
        public void AddItemAny() => AddFirst(BillingType.ALL_ANY);

        /// <summary>Adds the "same as now" bill-to entry (the orders keep their bill-to) and selects it.</summary>
        public void AddItemSame() => AddFirst(BillingType.NoChange);

        private void AddFirst(BillingType item)
        {
            billToCombo.Properties.Items.Insert(0, item);
            billToCombo.SelectedIndex = 0;
        }

        public BillingType BillTypeSelected => billToCombo.SelectedItem is BillingType type ? type : BillingType.None;

        /// <summary>"Same as now" leaves the billing as it is; any other choice updates it.</summary>
        public BillingUpdateMode BillingModeSelected => BillTypeSelected == BillingType.NoChange ? BillingUpdateMode.None : BillingUpdateMode.Update;

        public int? BillTypeId => billTypeLookup.EditValue as int?;

        public int? PayerId => payerLookup.Enabled ? payerLookup.EditValue as int? : null;

        public void Clear()
        {
            billToCombo.SelectedIndex = billToCombo.Properties.Items.Count > 0 ? 0 : -1;
            billTypeLookup.EditValue = null;
            payerLookup.EditValue = null;
        }

        /// <summary>A bill-to must be chosen; billing an insurance needs its payer.</summary>
        public bool ValidateControls()
        {
            if (billToCombo.SelectedItem == null)
                return false;
            return BillTypeSelected != BillingType.Insurance || PayerId.HasValue;
        }
    }
}
