using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Forms.LorreDorIntegr.ViewModel;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace App.Billing
{
    /// <summary>
    /// Billing of the reference-lab tests of an order or requisition (OrderBillingPanel's reference
    /// lab billing button): one row per test with its reference lab, how the test is billed and,
    /// for tests billed to insurance, which of the patient's payers is billed. OK keeps the edits
    /// (IsSaved, GetTests); Cancel leaves the caller's tests as they were.
    /// </summary>
    internal class TestBillingForm : XtraForm
    {
        private readonly List<OrderRequisitionTestInfo> tests;
        private readonly BillingType orderBillingType;
        private readonly DataGridView testGrid;
        private readonly DataGridViewComboBoxColumn billingTypeColumn;
        private readonly DataGridViewComboBoxColumn payerColumn;

        public TestBillingForm(IList<OrderRequisitionTestInfo> tests, IList<PayerDTO> payers, BillingType orderBillingType)
        {
            // The rows are edited on copies, so a cancelled dialog changes nothing.
            this.tests = tests.Select(x => new OrderRequisitionTestInfo
            {
                Test = x.Test,
                ReferenceLab = x.ReferenceLab,
                BillingType = x.BillingType,
                Payer = x.Payer,
                TestId = x.TestId,
                OrderRequisitionId = x.OrderRequisitionId
            }).ToList();
            this.orderBillingType = orderBillingType;

            testGrid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                EditMode = DataGridViewEditMode.EditOnEnter
            };
            testGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(OrderRequisitionTestInfo.Test), HeaderText = nameof(OrderRequisitionTestInfo.Test), ReadOnly = true });
            testGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(OrderRequisitionTestInfo.ReferenceLab), HeaderText = nameof(OrderRequisitionTestInfo.ReferenceLab), ReadOnly = true });
            billingTypeColumn = new DataGridViewComboBoxColumn
            {
                DataPropertyName = nameof(OrderRequisitionTestInfo.BillingType),
                HeaderText = nameof(OrderRequisitionTestInfo.BillingType),
                DataSource = System.Enum.GetValues(typeof(TestBillingType)).Cast<TestBillingType>().ToList()
            };
            testGrid.Columns.Add(billingTypeColumn);
            // A test with no payer keeps 0, offered as an empty entry.
            var payerItems = new List<PayerDTO> { new PayerDTO { Id = 0, Name = string.Empty } };
            payerItems.AddRange(payers);
            payerColumn = new DataGridViewComboBoxColumn
            {
                DataPropertyName = nameof(OrderRequisitionTestInfo.Payer),
                HeaderText = nameof(OrderRequisitionTestInfo.Payer),
                DataSource = payerItems,
                ValueMember = nameof(PayerDTO.Id),
                DisplayMember = nameof(PayerDTO.Name)
            };
            testGrid.Columns.Add(payerColumn);
            testGrid.CellBeginEdit += OnCellBeginEdit;
            testGrid.DataSource = new BindingSource { DataSource = this.tests };

            var okButton = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            okButton.Click += (sender, e) =>
            {
                testGrid.EndEdit();
                IsSaved = true;
            };
            var buttonPanel = new PanelControl { Dock = DockStyle.Bottom, Height = 32 };
            buttonPanel.Controls.Add(okButton);
            buttonPanel.Controls.Add(cancelButton);

            Controls.Add(testGrid);
            Controls.Add(buttonPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(700, 400);
        }

        /// <summary>
        /// True once the user accepted the dialog with OK.
        /// </summary>
        public bool IsSaved { get; private set; }

        /// <summary>
        /// The tests with the billing chosen in the dialog.
        /// </summary>
        public IEnumerable<OrderRequisitionTestInfo> GetTests()
        {
            return tests;
        }

        /// <summary>
        /// A payer is chosen only for a test billed to insurance, directly or through an order
        /// that is itself billed to insurance.
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex != payerColumn.Index)
            {
                return;
            }

            TestBillingType billingType = tests[e.RowIndex].BillingType;
            e.Cancel = !(billingType == TestBillingType.Insurance
                         || (billingType == TestBillingType.InheritFromOrder && orderBillingType == BillingType.Insurance));
        }
    }
}
