using App.Billing;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using System.ComponentModel;
using System.Windows.Forms;

namespace LIS.Express.Forms.MasterFiles.Clients.ClientAdditionalInfo
{
    partial class ClientAdditionalInfoTab
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            service?.Dispose();
            service = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClientAdditionalInfoTab));
            expressLabelControl1 = new App.Billing.LabeledStatusBox();
            expAddressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            clientName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            expressLabelControl2 = new App.Billing.LabeledStatusBox();
            cbFacility = new DevExpress.XtraEditors.ComboBoxEdit();
            expressLabelControl3 = new App.Billing.LabeledStatusBox();
            txtBillTo = new App.Billing.SearchLookUpControl();
            expressLabelControl4 = new App.Billing.LabeledStatusBox();
            nudPerDiemRate = new DevExpress.XtraEditors.SpinEdit();
            chkMicroResult = new DevExpress.XtraEditors.CheckEdit();
            txtNPI = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            expressLabelControl5 = new App.Billing.LabeledStatusBox();
            errorProvider = new ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(clientName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbFacility.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudPerDiemRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkMicroResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // expressLabelControl1
            // 
            expressLabelControl1.LabelText = "Other Name";
            expressLabelControl1.Location = new System.Drawing.Point(9, 46);
            expressLabelControl1.Name = "expressLabelControl1";
            expressLabelControl1.BadgeVisible = false;
            expressLabelControl1.Size = new System.Drawing.Size(83, 26);
            expressLabelControl1.TabIndex = 3;
            expressLabelControl1.TabStop = false;
            // 
            // expAddressControl
            // 
            expAddressControl.Address = "";
            expAddressControl.Caption = "Other Address";
            expAddressControl.CityLabel = "";
            expAddressControl.CountryLabel = "";
            expAddressControl.IgnoredOnSearch = false;
            expAddressControl.Location = new System.Drawing.Point(434, 3);
            expAddressControl.Name = "expAddressControl";
            expAddressControl.ShowStarAddress = false;
            expAddressControl.Size = new System.Drawing.Size(407, 140);
            expAddressControl.StateLabel = "";
            expAddressControl.TabIndex = 6;
            expAddressControl.UseDefaultCountry = false;
            expAddressControl.ZipCodeExtra = "";
            expAddressControl.ZipCodeLabel = "";
            // 
            // clientName
            // 
            clientName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            clientName.Location = new System.Drawing.Point(99, 11);
            clientName.Name = "clientName";
            clientName.Properties.CharacterCasing = CharacterCasing.Upper;
            clientName.SaveLiteral = true;
            clientName.Size = new System.Drawing.Size(317, 20);
            clientName.TabIndex = 0;
            // 
            // expressLabelControl2
            // 
            expressLabelControl2.LabelText = "Facility Type";
            expressLabelControl2.Location = new System.Drawing.Point(9, 14);
            expressLabelControl2.Name = "expressLabelControl2";
            expressLabelControl2.BadgeVisible = false;
            expressLabelControl2.Size = new System.Drawing.Size(83, 26);
            expressLabelControl2.TabIndex = 0;
            expressLabelControl2.TabStop = false;
            // 
            // cbFacility
            // 
            cbFacility.Location = new System.Drawing.Point(99, 46);
            cbFacility.Name = "cbFacility";
            cbFacility.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbFacility.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbFacility.Size = new System.Drawing.Size(317, 20);
            cbFacility.TabIndex = 1;
            // 
            // expressLabelControl3
            // 
            expressLabelControl3.LabelText = "Bill To";
            expressLabelControl3.Location = new System.Drawing.Point(9, 78);
            expressLabelControl3.Name = "expressLabelControl3";
            expressLabelControl3.BadgeVisible = false;
            expressLabelControl3.Size = new System.Drawing.Size(83, 26);
            expressLabelControl3.TabIndex = 5;
            expressLabelControl3.TabStop = false;
            // 
            // txtBillTo
            // 
            txtBillTo.DesignTimeElementType = null;
            txtBillTo.SelectedId = null;
            txtBillTo.IgnoredOnSearch = false;
            txtBillTo.Location = new System.Drawing.Point(99, 78);
            txtBillTo.MaximumSize = new System.Drawing.Size(1000, 24);
            txtBillTo.MinimumSize = new System.Drawing.Size(100, 24);
            txtBillTo.Name = "txtBillTo";
            txtBillTo.Size = new System.Drawing.Size(317, 24);
            txtBillTo.TabIndex = 2;
            txtBillTo.ToolTipText = "";
            // 
            // expressLabelControl4
            // 
            expressLabelControl4.LabelText = "Per Diem Rate";
            expressLabelControl4.Location = new System.Drawing.Point(9, 108);
            expressLabelControl4.Name = "expressLabelControl4";
            expressLabelControl4.BadgeVisible = false;
            expressLabelControl4.Size = new System.Drawing.Size(93, 26);
            expressLabelControl4.TabIndex = 7;
            expressLabelControl4.TabStop = false;
            // 
            // nudPerDiemRate
            // 
            nudPerDiemRate.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            nudPerDiemRate.Location = new System.Drawing.Point(99, 108);
            nudPerDiemRate.Name = "nudPerDiemRate";
            nudPerDiemRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            nudPerDiemRate.Properties.Mask.EditMask = "c2";
            nudPerDiemRate.Properties.Mask.UseMaskAsDisplayFormat = true;
            nudPerDiemRate.Properties.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            nudPerDiemRate.Size = new System.Drawing.Size(97, 20);
            nudPerDiemRate.TabIndex = 3;
            // 
            // chkMicroResult
            // 
            chkMicroResult.Location = new System.Drawing.Point(9, 141);
            chkMicroResult.Name = "chkMicroResult";
            chkMicroResult.Properties.Caption = "Auto-dispatch to Micro";
            chkMicroResult.Size = new System.Drawing.Size(187, 19);
            chkMicroResult.TabIndex = 5;
            // 
            // txtNPI
            // 
            txtNPI.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            txtNPI.Location = new System.Drawing.Point(268, 108);
            txtNPI.Name = "txtNPI";
            txtNPI.Properties.CharacterCasing = CharacterCasing.Upper;
            txtNPI.SaveLiteral = true;
            txtNPI.Size = new System.Drawing.Size(148, 20);
            txtNPI.TabIndex = 4;
            // 
            // expressLabelControl5
            // 
            expressLabelControl5.LabelText = "NPI";
            expressLabelControl5.Location = new System.Drawing.Point(240, 111);
            expressLabelControl5.Name = "expressLabelControl5";
            expressLabelControl5.BadgeVisible = false;
            expressLabelControl5.Size = new System.Drawing.Size(83, 17);
            expressLabelControl5.TabIndex = 9;
            expressLabelControl5.TabStop = false;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // ClientAdditionalInfoTab
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(txtNPI);
            Controls.Add(expressLabelControl5);
            Controls.Add(chkMicroResult);
            Controls.Add(nudPerDiemRate);
            Controls.Add(expressLabelControl4);
            Controls.Add(txtBillTo);
            Controls.Add(expressLabelControl3);
            Controls.Add(cbFacility);
            Controls.Add(expressLabelControl1);
            Controls.Add(expAddressControl);
            Controls.Add(clientName);
            Controls.Add(expressLabelControl2);
            Name = "ClientAdditionalInfoTab";
            Size = new System.Drawing.Size(850, 347);
            ((System.ComponentModel.ISupportInitialize)(clientName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbFacility.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudPerDiemRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkMicroResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
        }
        private App.Billing.LabeledStatusBox expressLabelControl1;
        private LIS.Express.Controls.AddressControl.ExpressAddressControl expAddressControl;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit clientName;
        private App.Billing.LabeledStatusBox expressLabelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cbFacility;
        private App.Billing.LabeledStatusBox expressLabelControl3;
        private App.Billing.LabeledStatusBox expressLabelControl4;
        private DevExpress.XtraEditors.SpinEdit nudPerDiemRate;
        private DevExpress.XtraEditors.CheckEdit chkMicroResult;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtNPI;
        private App.Billing.LabeledStatusBox expressLabelControl5;
        private App.Billing.SearchLookUpControl txtBillTo;
        protected ErrorProvider errorProvider;

        #endregion
    }
}
