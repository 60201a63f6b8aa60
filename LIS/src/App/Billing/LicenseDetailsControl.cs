/*
 * Shows one license read-only: caption and value labels in a client group and a license group side
 * by side in a header panel, with a grid below listing each module and whether the license
 * includes it. The constructor builds the whole layout, and LoadLicense then writes the value
 * labels and swaps the grid's data source, so it can be called again to show another license.
 * Until then the value labels are empty and have zero width.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Enums;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.LIS.System.Core.Enums.Licenses;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
  /// <summary>
  /// Read-only display of a single license: client contact labels on the left, license terms on the
  /// right, and the module grid below.
  /// </summary>
  internal class LicenseDetailsControl : XtraUserControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Caption labels carry fixed text set in InitializeComponent, and LoadLicense never touches
    /// them.
    /// </summary>
    private LabelControl nameCaptionLabel;
    private LabelControl codeCaptionLabel;
    private LabelControl addressCaptionLabel;
    private LabelControl phoneCaptionLabel;
    private LabelControl faxCaptionLabel;
    private LabelControl emailCaptionLabel;
    /// <summary>
    /// Value labels start with a width of 0; LoadLicense writes the only text they ever receive.
    /// </summary>
    private LabelControl nameLabelControl;
    private LabelControl codeLabelControl;
    private LabelControl phoneLabelControl;
    private LabelControl faxLabelControl;
    private LabelControl emailLabelControl;
    private LabelControl addressLabelControl;
    private LabelControl licenseTypeLabelControl;
    private LabelControl licenseTypeCaptionLabel;
    /// <summary>
    /// The grid holds the module rows bound by LoadLicense, one row per key/value pair.
    /// </summary>
    private DevExpress.XtraGrid.GridControl logsControl;
    private DevExpress.XtraGrid.Views.Grid.GridView logsGridView;
    private LabelControl startDateLabelControl;
    private LabelControl startDateCaptionLabel;
    private LabelControl endDateLabelControl;
    private LabelControl endDateCaptionLabel;
    /// <summary>
    /// Inside the header panel the client group docks left and the license group fills the
    /// remaining width; the logs group sits below the header at a fixed position rather than
    /// docking.
    /// </summary>
    private GroupControl clientGroupControl;
    private GroupControl logsGroupControl;
    private GroupControl licenseGroupControl;
    private LabelControl interfaceSupportCaptionLabel;
    private LabelControl interfaceSupportLabelControl;
    private LabelControl supportPlanCaptionLabel;
    private LabelControl supportPlanLabelControl;
    private PanelControl headerPanelControl;
    private PanelControl mainPanelControl;

    public LicenseDetailsControl()
    {
      // Creates every field that LoadLicense writes to.
      this.InitializeComponent();
    }

    /// <summary>
    /// Fills the client and license labels from one LicenseSetting and rebuilds the module grid.
    /// Can be called again to show another license.
    /// </summary>
    public void LoadLicense(LicenseSetting license)
    {
      // A null license leaves every label and the grid showing whatever the previous call set;
      // nothing is cleared.
      if (license == null)
        return;
      ((System.Windows.Forms.Control) this.nameLabelControl).Text = license.Name;
      ((System.Windows.Forms.Control) this.codeLabelControl).Text = license.Code;
      ((System.Windows.Forms.Control) this.faxLabelControl).Text = license.Fax;
      ((System.Windows.Forms.Control) this.phoneLabelControl).Text = license.Phone;
      ((System.Windows.Forms.Control) this.emailLabelControl).Text = license.Email;
      ((System.Windows.Forms.Control) this.addressLabelControl).Text = license.Address;
      ((System.Windows.Forms.Control) this.startDateLabelControl).Text = license.StartDate.ToString();
      ((System.Windows.Forms.Control) this.endDateLabelControl).Text = license.EndDate.ToString();
      ((System.Windows.Forms.Control) this.licenseTypeLabelControl).Text = license.Type.ValueToString<LicenseType>(true);
      ((System.Windows.Forms.Control) this.supportPlanLabelControl).Text = license.SupportPlan.ValueToString<LicenseSupportPlan>(true);
      ((System.Windows.Forms.Control) this.interfaceSupportLabelControl).Text = license.InterfaceSupport ? ResourceStrings.GetString2(323052) : ResourceStrings.GetString2(323065);
      // Builds one grid row per LicenseModule value, skipping the zero value so no row reads as a
      // module. Inclusion is tested with HasFlag, so a value sharing bits with Modules also shows
      // as included. The query is lazy and is enumerated again each time the grid reads the data
      // source.
      IEnumerable<KeyValuePair<string, string>> modules = System.Enum.GetValues(typeof (LicenseModule))
        .Cast<LicenseModule>()
        .Where(module => module != 0)
        .Select(module => new KeyValuePair<string, string>(
          module.ValueToString<LicenseModule>(true),
          license.Modules.HasFlag(module) ? ResourceStrings.GetString2(323052) : ResourceStrings.GetString2(323065)));
      // Replacing the data source is what refreshes the grid; the view only displays these rows,
      // since it is set read-only.
      this.logsControl.DataSource = (object) modules;
    }

    /// <summary>
    /// Disposes the designer container only when called from Dispose, not from the finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      // The base Dispose also disposes the child controls added to Controls, including the nested
      // panels, groups, labels and grid.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Each BeginInit/SuspendLayout pairs with an EndInit/ResumeLayout at the end, so no layout
    /// runs while properties are half set. The license group (Fill) is added before the client
    /// group (Left), so the left dock claims space first. The 718-wide header minus 2 padding and
    /// 353 for the client group leaves the license group at x 355 with width 361.
    /// </summary>
    private void InitializeComponent()
    {
      this.nameCaptionLabel = new LabelControl();
      this.codeCaptionLabel = new LabelControl();
      this.addressCaptionLabel = new LabelControl();
      this.phoneCaptionLabel = new LabelControl();
      this.faxCaptionLabel = new LabelControl();
      this.emailCaptionLabel = new LabelControl();
      this.nameLabelControl = new LabelControl();
      this.codeLabelControl = new LabelControl();
      this.phoneLabelControl = new LabelControl();
      this.faxLabelControl = new LabelControl();
      this.emailLabelControl = new LabelControl();
      this.addressLabelControl = new LabelControl();
      this.licenseTypeLabelControl = new LabelControl();
      this.licenseTypeCaptionLabel = new LabelControl();
      this.logsControl = new DevExpress.XtraGrid.GridControl();
      this.logsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.startDateLabelControl = new LabelControl();
      this.startDateCaptionLabel = new LabelControl();
      this.endDateLabelControl = new LabelControl();
      this.endDateCaptionLabel = new LabelControl();
      this.clientGroupControl = new GroupControl();
      this.logsGroupControl = new GroupControl();
      this.licenseGroupControl = new GroupControl();
      this.interfaceSupportCaptionLabel = new LabelControl();
      this.interfaceSupportLabelControl = new LabelControl();
      this.supportPlanCaptionLabel = new LabelControl();
      this.supportPlanLabelControl = new LabelControl();
      this.headerPanelControl = new PanelControl();
      this.mainPanelControl = new PanelControl();
      ((System.ComponentModel.ISupportInitialize) this.logsControl).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.logsGridView).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.clientGroupControl).BeginInit();
      ((System.Windows.Forms.Control) this.clientGroupControl).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.logsGroupControl).BeginInit();
      ((System.Windows.Forms.Control) this.logsGroupControl).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.licenseGroupControl).BeginInit();
      ((System.Windows.Forms.Control) this.licenseGroupControl).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.headerPanelControl).BeginInit();
      ((System.Windows.Forms.Control) this.headerPanelControl).SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.mainPanelControl).BeginInit();
      ((System.Windows.Forms.Control) this.mainPanelControl).SuspendLayout();
      this.SuspendLayout();
      ((System.Windows.Forms.Control) this.nameCaptionLabel).Location = new System.Drawing.Point(6, 26);
      ((System.Windows.Forms.Control) this.nameCaptionLabel).Name = "labelControl1";
      ((System.Windows.Forms.Control) this.nameCaptionLabel).Size = new System.Drawing.Size(31, 13);
      ((System.Windows.Forms.Control) this.nameCaptionLabel).TabIndex = 0;
      ((System.Windows.Forms.Control) this.nameCaptionLabel).Text = "Nombre";
      ((System.Windows.Forms.Control) this.codeCaptionLabel).Location = new System.Drawing.Point(6, 51);
      ((System.Windows.Forms.Control) this.codeCaptionLabel).Name = "labelControl2";
      ((System.Windows.Forms.Control) this.codeCaptionLabel).Size = new System.Drawing.Size(29, 13);
      ((System.Windows.Forms.Control) this.codeCaptionLabel).TabIndex = 1;
      ((System.Windows.Forms.Control) this.codeCaptionLabel).Text = LIS.Properties.Resources.Code;
      ((System.Windows.Forms.Control) this.addressCaptionLabel).Location = new System.Drawing.Point(7, 156);
      ((System.Windows.Forms.Control) this.addressCaptionLabel).Name = "labelControl3";
      ((System.Windows.Forms.Control) this.addressCaptionLabel).Size = new System.Drawing.Size(43, 13);
      ((System.Windows.Forms.Control) this.addressCaptionLabel).TabIndex = 2;
      ((System.Windows.Forms.Control) this.addressCaptionLabel).Text = LIS.Properties.Resources.Address;
      ((System.Windows.Forms.Control) this.phoneCaptionLabel).Location = new System.Drawing.Point(6, 78);
      ((System.Windows.Forms.Control) this.phoneCaptionLabel).Name = "labelControl4";
      ((System.Windows.Forms.Control) this.phoneCaptionLabel).Size = new System.Drawing.Size(34, 13);
      ((System.Windows.Forms.Control) this.phoneCaptionLabel).TabIndex = 3;
      ((System.Windows.Forms.Control) this.phoneCaptionLabel).Text = LIS.Properties.Resources.Phone;
      ((System.Windows.Forms.Control) this.faxCaptionLabel).Location = new System.Drawing.Point(6, 104);
      ((System.Windows.Forms.Control) this.faxCaptionLabel).Name = "labelControl5";
      ((System.Windows.Forms.Control) this.faxCaptionLabel).Size = new System.Drawing.Size(22, 13);
      ((System.Windows.Forms.Control) this.faxCaptionLabel).TabIndex = 4;
      ((System.Windows.Forms.Control) this.faxCaptionLabel).Text = LIS.Properties.Resources.Fax;
      ((System.Windows.Forms.Control) this.emailCaptionLabel).Location = new System.Drawing.Point(6, 130);
      ((System.Windows.Forms.Control) this.emailCaptionLabel).Name = "labelControl6";
      ((System.Windows.Forms.Control) this.emailCaptionLabel).Size = new System.Drawing.Size(28, 13);
      ((System.Windows.Forms.Control) this.emailCaptionLabel).TabIndex = 5;
      ((System.Windows.Forms.Control) this.emailCaptionLabel).Text = LIS.Properties.Resources.Email;
      ((DevExpress.Utils.AppearanceObject) this.nameLabelControl.Appearance).ForeColor = System.Drawing.SystemColors.MenuHighlight;
      ((DevExpress.Utils.AppearanceOptions) this.nameLabelControl.Appearance.Options).UseForeColor = true;
      ((System.Windows.Forms.Control) this.nameLabelControl).Location = new System.Drawing.Point(94, 26);
      ((System.Windows.Forms.Control) this.nameLabelControl).Name = "NameLabelControl";
      ((System.Windows.Forms.Control) this.nameLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.nameLabelControl).TabIndex = 6;
      ((System.Windows.Forms.Control) this.codeLabelControl).Location = new System.Drawing.Point(94, 52);
      ((System.Windows.Forms.Control) this.codeLabelControl).Name = "CodeLabelControl";
      ((System.Windows.Forms.Control) this.codeLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.codeLabelControl).TabIndex = 7;
      ((System.Windows.Forms.Control) this.phoneLabelControl).Location = new System.Drawing.Point(94, 78);
      ((System.Windows.Forms.Control) this.phoneLabelControl).Name = "PhoneLabelControl";
      ((System.Windows.Forms.Control) this.phoneLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.phoneLabelControl).TabIndex = 8;
      ((System.Windows.Forms.Control) this.faxLabelControl).Location = new System.Drawing.Point(94, 104);
      ((System.Windows.Forms.Control) this.faxLabelControl).Name = "FaxLabelControl";
      ((System.Windows.Forms.Control) this.faxLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.faxLabelControl).TabIndex = 9;
      ((System.Windows.Forms.Control) this.emailLabelControl).Location = new System.Drawing.Point(94, 130);
      ((System.Windows.Forms.Control) this.emailLabelControl).Name = "EmailLabelControl";
      ((System.Windows.Forms.Control) this.emailLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.emailLabelControl).TabIndex = 10;
      ((System.Windows.Forms.Control) this.addressLabelControl).Location = new System.Drawing.Point(94, 156);
      ((System.Windows.Forms.Control) this.addressLabelControl).Name = "AddressLabelControl";
      ((System.Windows.Forms.Control) this.addressLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.addressLabelControl).TabIndex = 11;
      ((System.Windows.Forms.Control) this.licenseTypeLabelControl).Location = new System.Drawing.Point(128, 24);
      ((System.Windows.Forms.Control) this.licenseTypeLabelControl).Name = "LicenseTypeLabelControl";
      ((System.Windows.Forms.Control) this.licenseTypeLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.licenseTypeLabelControl).TabIndex = 15;
      ((System.Windows.Forms.Control) this.licenseTypeCaptionLabel).Location = new System.Drawing.Point(6, 25);
      ((System.Windows.Forms.Control) this.licenseTypeCaptionLabel).Name = "labelControl10";
      ((System.Windows.Forms.Control) this.licenseTypeCaptionLabel).Size = new System.Drawing.Size(66, 13);
      ((System.Windows.Forms.Control) this.licenseTypeCaptionLabel).TabIndex = 14;
      ((System.Windows.Forms.Control) this.licenseTypeCaptionLabel).Text = "Tipo de licencia:";
      ((System.Windows.Forms.Control) this.logsControl).Location = new System.Drawing.Point(3, 19);
      this.logsControl.MainView = (DevExpress.XtraGrid.Views.Base.BaseView) this.logsGridView;
      ((System.Windows.Forms.Control) this.logsControl).Name = "LogsControl";
      ((System.Windows.Forms.Control) this.logsControl).Size = new System.Drawing.Size(712, 215);
      ((System.Windows.Forms.Control) this.logsControl).TabIndex = 18;
      this.logsControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
      {
        (DevExpress.XtraGrid.Views.Base.BaseView) this.logsGridView
      });
      ((DevExpress.XtraGrid.Views.Base.BaseView) this.logsGridView).GridControl = this.logsControl;
      ((DevExpress.XtraGrid.Views.Base.BaseView) this.logsGridView).Name = "LogsGridView";
      ((DevExpress.XtraGrid.Views.Base.ColumnViewOptionsBehavior) this.logsGridView.OptionsBehavior).ReadOnly = true;
      this.logsGridView.OptionsView.ShowGroupPanel = false;
      ((System.Windows.Forms.Control) this.startDateLabelControl).Location = new System.Drawing.Point(128, 104);
      ((System.Windows.Forms.Control) this.startDateLabelControl).Name = "StartDateLabelControl";
      ((System.Windows.Forms.Control) this.startDateLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.startDateLabelControl).TabIndex = 20;
      ((System.Windows.Forms.Control) this.startDateCaptionLabel).Location = new System.Drawing.Point(6, 104);
      ((System.Windows.Forms.Control) this.startDateCaptionLabel).Name = "labelControl9";
      ((System.Windows.Forms.Control) this.startDateCaptionLabel).Size = new System.Drawing.Size(76, 13);
      ((System.Windows.Forms.Control) this.startDateCaptionLabel).TabIndex = 19;
      ((System.Windows.Forms.Control) this.startDateCaptionLabel).Text = "Fecha de inicio:";
      ((System.Windows.Forms.Control) this.endDateLabelControl).Location = new System.Drawing.Point(128, 130);
      ((System.Windows.Forms.Control) this.endDateLabelControl).Name = "EndDateLabelControl";
      ((System.Windows.Forms.Control) this.endDateLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.endDateLabelControl).TabIndex = 22;
      ((System.Windows.Forms.Control) this.endDateCaptionLabel).Location = new System.Drawing.Point(6, 130);
      ((System.Windows.Forms.Control) this.endDateCaptionLabel).Name = "labelControl8";
      ((System.Windows.Forms.Control) this.endDateCaptionLabel).Size = new System.Drawing.Size(70, 13);
      ((System.Windows.Forms.Control) this.endDateCaptionLabel).TabIndex = 21;
      ((System.Windows.Forms.Control) this.endDateCaptionLabel).Text = "Fecha de fin:";
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.nameCaptionLabel);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.codeCaptionLabel);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.addressCaptionLabel);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.phoneCaptionLabel);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.faxCaptionLabel);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.emailCaptionLabel);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.nameLabelControl);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.codeLabelControl);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.phoneLabelControl);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.faxLabelControl);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.addressLabelControl);
      ((System.Windows.Forms.Control) this.clientGroupControl).Controls.Add((System.Windows.Forms.Control) this.emailLabelControl);
      ((System.Windows.Forms.Control) this.clientGroupControl).Dock = System.Windows.Forms.DockStyle.Left;
      ((System.Windows.Forms.Control) this.clientGroupControl).Location = new System.Drawing.Point(2, 2);
      ((System.Windows.Forms.Control) this.clientGroupControl).Name = "groupControl1";
      ((System.Windows.Forms.Control) this.clientGroupControl).Size = new System.Drawing.Size(353, 201);
      ((System.Windows.Forms.Control) this.clientGroupControl).TabIndex = 23;
      ((System.Windows.Forms.Control) this.clientGroupControl).Text = LIS.Properties.Resources.Companie_ClientLicense;
      ((System.Windows.Forms.Control) this.logsGroupControl).Controls.Add((System.Windows.Forms.Control) this.logsControl);
      ((System.Windows.Forms.Control) this.logsGroupControl).Location = new System.Drawing.Point(0, 205);
      ((System.Windows.Forms.Control) this.logsGroupControl).Name = "groupControl1";
      ((System.Windows.Forms.Control) this.logsGroupControl).Size = new System.Drawing.Size(718, 237);
      ((System.Windows.Forms.Control) this.logsGroupControl).TabIndex = 24;
      ((System.Windows.Forms.Control) this.logsGroupControl).Text = "Logs";
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.interfaceSupportCaptionLabel);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.interfaceSupportLabelControl);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.supportPlanCaptionLabel);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.supportPlanLabelControl);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.licenseTypeCaptionLabel);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.licenseTypeLabelControl);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.endDateLabelControl);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.endDateCaptionLabel);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.startDateLabelControl);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Controls.Add((System.Windows.Forms.Control) this.startDateCaptionLabel);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Dock = System.Windows.Forms.DockStyle.Fill;
      ((System.Windows.Forms.Control) this.licenseGroupControl).Location = new System.Drawing.Point(355, 2);
      ((System.Windows.Forms.Control) this.licenseGroupControl).Name = "groupControl1";
      ((System.Windows.Forms.Control) this.licenseGroupControl).Size = new System.Drawing.Size(361, 201);
      ((System.Windows.Forms.Control) this.licenseGroupControl).TabIndex = 25;
      ((System.Windows.Forms.Control) this.licenseGroupControl).Text = LIS.Properties.Resources.License;
      ((System.Windows.Forms.Control) this.interfaceSupportCaptionLabel).Location = new System.Drawing.Point(6, 78);
      ((System.Windows.Forms.Control) this.interfaceSupportCaptionLabel).Name = "labelControl11";
      ((System.Windows.Forms.Control) this.interfaceSupportCaptionLabel).Size = new System.Drawing.Size(90, 13);
      ((System.Windows.Forms.Control) this.interfaceSupportCaptionLabel).TabIndex = 25;
      ((System.Windows.Forms.Control) this.interfaceSupportCaptionLabel).Text = "Soporte interfaces:";
      ((System.Windows.Forms.Control) this.interfaceSupportLabelControl).Location = new System.Drawing.Point(128, 78);
      ((System.Windows.Forms.Control) this.interfaceSupportLabelControl).Name = "InterfaceSupportLabelControl";
      ((System.Windows.Forms.Control) this.interfaceSupportLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.interfaceSupportLabelControl).TabIndex = 26;
      ((System.Windows.Forms.Control) this.supportPlanCaptionLabel).Location = new System.Drawing.Point(6, 53);
      ((System.Windows.Forms.Control) this.supportPlanCaptionLabel).Name = "labelControl7";
      ((System.Windows.Forms.Control) this.supportPlanCaptionLabel).Size = new System.Drawing.Size(65, 13);
      ((System.Windows.Forms.Control) this.supportPlanCaptionLabel).TabIndex = 23;
      ((System.Windows.Forms.Control) this.supportPlanCaptionLabel).Text = "Soporte plan:";
      ((System.Windows.Forms.Control) this.supportPlanLabelControl).Location = new System.Drawing.Point(128, 53);
      ((System.Windows.Forms.Control) this.supportPlanLabelControl).Name = "SupportPlanLabelControl";
      ((System.Windows.Forms.Control) this.supportPlanLabelControl).Size = new System.Drawing.Size(0, 13);
      ((System.Windows.Forms.Control) this.supportPlanLabelControl).TabIndex = 24;
      this.headerPanelControl.BorderStyle = BorderStyles.NoBorder;
      ((System.Windows.Forms.Control) this.headerPanelControl).Controls.Add((System.Windows.Forms.Control) this.licenseGroupControl);
      ((System.Windows.Forms.Control) this.headerPanelControl).Controls.Add((System.Windows.Forms.Control) this.clientGroupControl);
      ((System.Windows.Forms.Control) this.headerPanelControl).Location = new System.Drawing.Point(0, 0);
      ((System.Windows.Forms.Control) this.headerPanelControl).Name = "groupControl2";
      ((System.Windows.Forms.Control) this.headerPanelControl).Size = new System.Drawing.Size(718, 205);
      ((System.Windows.Forms.Control) this.headerPanelControl).TabIndex = 25;
      this.mainPanelControl.BorderStyle = BorderStyles.NoBorder;
      ((System.Windows.Forms.Control) this.mainPanelControl).Controls.Add((System.Windows.Forms.Control) this.headerPanelControl);
      ((System.Windows.Forms.Control) this.mainPanelControl).Controls.Add((System.Windows.Forms.Control) this.logsGroupControl);
      ((System.Windows.Forms.Control) this.mainPanelControl).Dock = System.Windows.Forms.DockStyle.Fill;
      ((System.Windows.Forms.Control) this.mainPanelControl).Location = new System.Drawing.Point(0, 0);
      ((System.Windows.Forms.Control) this.mainPanelControl).Name = "MainControl";
      ((System.Windows.Forms.Control) this.mainPanelControl).Size = new System.Drawing.Size(720, 444);
      ((System.Windows.Forms.Control) this.mainPanelControl).TabIndex = 26;
      this.Controls.Add((System.Windows.Forms.Control) this.mainPanelControl);
      this.Name = "LicenseRequestManagementSectionControl";
      this.Size = new System.Drawing.Size(720, 444);
      ((System.ComponentModel.ISupportInitialize) this.logsControl).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.logsGridView).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.clientGroupControl).EndInit();
      ((System.Windows.Forms.Control) this.clientGroupControl).ResumeLayout(false);
      ((System.Windows.Forms.Control) this.clientGroupControl).PerformLayout();
      ((System.ComponentModel.ISupportInitialize) this.logsGroupControl).EndInit();
      ((System.Windows.Forms.Control) this.logsGroupControl).ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.licenseGroupControl).EndInit();
      ((System.Windows.Forms.Control) this.licenseGroupControl).ResumeLayout(false);
      ((System.Windows.Forms.Control) this.licenseGroupControl).PerformLayout();
      ((System.ComponentModel.ISupportInitialize) this.headerPanelControl).EndInit();
      ((System.Windows.Forms.Control) this.headerPanelControl).ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.mainPanelControl).EndInit();
      ((System.Windows.Forms.Control) this.mainPanelControl).ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
