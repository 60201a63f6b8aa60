namespace App.Billing
{
    partial class OrderBillingPanel
    {
        private System.ComponentModel.IContainer components = null;
        private LIS.Express.Controls.ExpressOrderRequisitionBillTo.ExpressOrderRequisitionBillTo expressBillingContol;
        private RelationSelector expressDiagnosisGlassDiagnoses;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPatientCoverages;
        private DevExpress.XtraEditors.SimpleButton simpleButtonInvoices;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDiagnosis;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUnlinkedRefLabs;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private MaskedTextEditor expressPriorAuthorization;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCreateInvoice;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                referenceLabsToCheck = null;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.expressBillingContol = new LIS.Express.Controls.ExpressOrderRequisitionBillTo.ExpressOrderRequisitionBillTo();
            this.expressDiagnosisGlassDiagnoses = new RelationSelector();
            this.simpleButtonPatientCoverages = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonUnlinkedRefLabs = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonInvoices = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDiagnosis = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonCreateInvoice = new DevExpress.XtraEditors.SimpleButton();
            this.expressPriorAuthorization = new MaskedTextEditor();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // expressBillingContol
            // 
            this.expressBillingContol.BillingType = MIVITIX.Core.Shared.Enums.BillingType.PrimaryInsurance;
            this.expressBillingContol.Location = new System.Drawing.Point(4, 4);
            this.expressBillingContol.Name = "expressBillingContol";
            this.expressBillingContol.Size = new System.Drawing.Size(792, 156);
            this.expressBillingContol.TabIndex = 0;
            // 
            // expressDiagnosisGlassDiagnoses
            // 
            this.expressDiagnosisGlassDiagnoses.CheckText = "Diagnoses";
            this.expressDiagnosisGlassDiagnoses.IsChecked = false;
            this.expressDiagnosisGlassDiagnoses.IgnoredOnSearch = true;
            this.expressDiagnosisGlassDiagnoses.Location = new System.Drawing.Point(6, 172);
            this.expressDiagnosisGlassDiagnoses.Margin = new System.Windows.Forms.Padding(0);
            this.expressDiagnosisGlassDiagnoses.Name = "expressDiagnosisGlassDiagnoses";
            this.expressDiagnosisGlassDiagnoses.CheckPanelVisible = true;
            this.expressDiagnosisGlassDiagnoses.ShowLoadingForm = true;
            this.expressDiagnosisGlassDiagnoses.WarningVisible = true;
            this.expressDiagnosisGlassDiagnoses.Size = new System.Drawing.Size(743, 208);
            this.expressDiagnosisGlassDiagnoses.TabIndex = 1;
            this.expressDiagnosisGlassDiagnoses.UseSelectable = false;
            // 
            // simpleButtonPatientCoverages
            // 
            this.simpleButtonPatientCoverages.Location = new System.Drawing.Point(2, 3);
            this.simpleButtonPatientCoverages.Name = "simpleButtonPatientCoverages";
            this.simpleButtonPatientCoverages.Size = new System.Drawing.Size(140, 23);
            this.simpleButtonPatientCoverages.TabIndex = 0;
            this.simpleButtonPatientCoverages.Text = "Patient Coverages";
            // 
            // simpleButtonUnlinkedRefLabs
            // 
            this.simpleButtonUnlinkedRefLabs.Location = new System.Drawing.Point(2, 32);
            this.simpleButtonUnlinkedRefLabs.Name = "simpleButtonUnlinkedRefLabs";
            this.simpleButtonUnlinkedRefLabs.Size = new System.Drawing.Size(140, 23);
            this.simpleButtonUnlinkedRefLabs.TabIndex = 1;
            this.simpleButtonUnlinkedRefLabs.Text = "Unlinked Reference Labs";
            // 
            // simpleButtonInvoices
            // 
            this.simpleButtonInvoices.Location = new System.Drawing.Point(2, 90);
            this.simpleButtonInvoices.Name = "simpleButtonInvoices";
            this.simpleButtonInvoices.Size = new System.Drawing.Size(140, 23);
            this.simpleButtonInvoices.TabIndex = 2;
            this.simpleButtonInvoices.Text = "Invoices";
            // 
            // simpleButtonDiagnosis
            // 
            this.simpleButtonDiagnosis.Location = new System.Drawing.Point(2, 61);
            this.simpleButtonDiagnosis.Name = "simpleButtonDiagnosis";
            this.simpleButtonDiagnosis.Size = new System.Drawing.Size(140, 23);
            this.simpleButtonDiagnosis.TabIndex = 3;
            this.simpleButtonDiagnosis.Text = "Diagnoses Definitions";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.simpleButtonCreateInvoice);
            this.panelControl3.Controls.Add(this.simpleButtonPatientCoverages);
            this.panelControl3.Controls.Add(this.simpleButtonUnlinkedRefLabs);
            this.panelControl3.Controls.Add(this.simpleButtonDiagnosis);
            this.panelControl3.Controls.Add(this.simpleButtonInvoices);
            this.panelControl3.Location = new System.Drawing.Point(823, 6);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(157, 157);
            this.panelControl3.TabIndex = 9;
            // 
            // simpleButtonCreateInvoice
            // 
            this.simpleButtonCreateInvoice.Location = new System.Drawing.Point(2, 119);
            this.simpleButtonCreateInvoice.Name = "simpleButtonCreateInvoice";
            this.simpleButtonCreateInvoice.Size = new System.Drawing.Size(140, 23);
            this.simpleButtonCreateInvoice.TabIndex = 4;
            this.simpleButtonCreateInvoice.Text = "Invoice";
            // 
            // expressPriorAuthorization
            // 
            this.expressPriorAuthorization.DisabledForeColor = System.Drawing.Color.Empty;
            this.expressPriorAuthorization.EditMask = "";
            this.expressPriorAuthorization.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.expressPriorAuthorization.Location = new System.Drawing.Point(825, 194);
            this.expressPriorAuthorization.Name = "expressPriorAuthorization";
            this.expressPriorAuthorization.ShowPlaceHolderChars = true;
            this.expressPriorAuthorization.Size = new System.Drawing.Size(140, 20);
            this.expressPriorAuthorization.TabIndex = 10;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(825, 175);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(100, 14);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Prior Authorization";
            // 
            // OrderBillingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.expressPriorAuthorization);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.expressDiagnosisGlassDiagnoses);
            this.Controls.Add(this.expressBillingContol);
            this.Name = "OrderBillingPanel";
            this.Size = new System.Drawing.Size(990, 390);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Component Designer generated code
    }
}
