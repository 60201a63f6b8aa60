using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls.ExpressOrderRequisitionBillTo
{
    /// <summary>
    /// The bill-to part of an order's or requisition's billing tab (OrderBillingPanel): whom the order is billed to
    /// and the patient's active coverages (billing informations) it is billed with.
    /// </summary>
    public class ExpressOrderRequisitionBillTo : XtraUserControl
    {
        private readonly ComboBoxEdit billToCombo = new ComboBoxEdit { Dock = DockStyle.Top };
        private readonly GridControl billingGrid = new GridControl { Dock = DockStyle.Fill };
        private List<PatientBillingInformationDTO> billings = new List<PatientBillingInformationDTO>();
        private int patientId;

        public event EventHandler<BillingType> BillingTypeChanged;

        public ExpressOrderRequisitionBillTo()
        {
            billingGrid.MainView = new GridView(billingGrid);
            Controls.Add(billingGrid);
            Controls.Add(billToCombo);
            billToCombo.Properties.Items.AddRange(new object[] { BillingType.PrimaryInsurance, BillingType.Client, BillingType.Patient });
            billToCombo.SelectedIndexChanged += (s, e) => BillingTypeChanged?.Invoke(this, BillingType);
        }

        public BillingType BillingType
        {
            get => billToCombo.SelectedItem is BillingType type ? type : BillingType.None;
            set => billToCombo.SelectedItem = value;
        }

        public void SetPatientId(int patientId) => this.patientId = patientId;

        public void SetBillToEditable(bool editable) => billToCombo.Enabled = editable;

        /// <summary>Shows the billings an order already has (sorted by the caller) and its bill-to.</summary>
        public void SetInfo(List<PatientBillingInformationDTO> billings, BillingType billingType)
        {
            Bind(billings ?? new List<PatientBillingInformationDTO>());
            BillingType = billingType;
        }

        /// <summary>Without billings of its own the order gets the patient's active coverages.</summary>
        public void Initialize()
        {
            if (billings.Count == 0 && patientId > 0)
                Bind(LoadPatientBillings());
        }

        /// <summary>A new order or requisition is billed to the patient's insurance when there is one, else to the patient.</summary>
        public async Task InitializeForCreation()
        {
            Bind(await Task.Run(LoadPatientBillings));
            BillingType = billings.Any() ? BillingType.PrimaryInsurance : BillingType.Patient;
        }

        public IEnumerable<PatientBillingInformationDTO> GetBillingData() => billings;

        public void ClearAll()
        {
            patientId = 0;
            Bind(new List<PatientBillingInformationDTO>());
        }

        private List<PatientBillingInformationDTO> LoadPatientBillings()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>())
                return service.GetByPatientId(patientId).ToList();
        }

        private void Bind(List<PatientBillingInformationDTO> rows)
        {
            billings = rows;
            billingGrid.DataSource = rows;
        }
    }
}
