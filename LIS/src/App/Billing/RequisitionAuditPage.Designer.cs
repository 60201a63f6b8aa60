using DevExpress.XtraBars;
using LIS.Express.ViewModels.Audit.Requisitions;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    partial class RequisitionAuditPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                ((System.IDisposable)EmployeeService)?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LoadEntities<RequisitionAuditEntryDTO, RequisitionAuditEntryDetails, RequisitionAuditEntryGrid>(ConfigureEditor, null, false, true);
            grid.SelectionChanged += OnGridSelectionChanged;
            grid.ApplyBarItemVisibility(
                UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
                new[] { "barItemRemove" });
        }
    }
}
