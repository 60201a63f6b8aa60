using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Base of the report dialogs that take a list of records and more parameters (PhlebotomyReportForm): the
    /// list on the left, the parameters in the footer, confirm/print buttons below. On load the list is set up
    /// (EnableReportList); Confirm runs the report (ExecuteAction) unless IsActionSuppressed flags a field.
    /// </summary>
    internal class ReportParametersForm : ScannerForm
    {
        protected PanelControl leftPanel;

        protected PanelControl splitPanel;

        protected PanelControl footerPanel;

        protected PanelControl buttonPanel;

        protected SimpleButton confirmButton;

        protected SimpleButton printButton;

        protected LookupPanel reportList;

        public ReportParametersForm()
        {
            InitializeComponent();
        }

        public ReportTypeEnum CurrentReportType { get; set; }

        public ReportFormat CurrentReportFormat { get; set; } = ReportFormat.Preview;

        /// <summary>
        /// The ids chosen in the list.
        /// </summary>
        public IEnumerable<int> SelectedIds => reportList.SelectedIdsView;

        public virtual void EnableReportList()
        {
            reportList.Enabled = true;
        }

        protected virtual bool IsActionSuppressed() => false;

        protected virtual void ExecuteAction()
        {
        }

        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            if (!IsActionSuppressed())
            {
                ExecuteAction();
            }
        }

        private void InitializeComponent()
        {
            leftPanel = new PanelControl();
            splitPanel = new PanelControl();
            footerPanel = new PanelControl();
            buttonPanel = new PanelControl();
            confirmButton = new SimpleButton();
            printButton = new SimpleButton();
            reportList = new LookupPanel();
            reportList.Dock = DockStyle.Fill;
            footerPanel.Dock = DockStyle.Bottom;
            leftPanel.Dock = DockStyle.Fill;
            leftPanel.Controls.Add(reportList);
            leftPanel.Controls.Add(footerPanel);
            splitPanel.Dock = DockStyle.Right;
            confirmButton.Text = "OK";
            confirmButton.Click += ConfirmButton_Click;
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Controls.Add(confirmButton);
            buttonPanel.Controls.Add(printButton);
            Controls.Add(leftPanel);
            Controls.Add(splitPanel);
            Controls.Add(buttonPanel);
            Load += (sender, e) => EnableReportList();
        }
    }
}
