/*
 * Builds the form's layout: a top-docked panel of disabled patient fields and account totals,
 * above a fill-docked transactions grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class AccountManagementPatientForm : ScannerForm
    {
        /// <summary>
        /// Setting bottomPanel to child index 0 last makes it dock last, so its Fill takes only the
        /// space left by the header and top panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanel = new PanelControl();
            this.refreshButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.editButton = new SimpleButton();
            this.printButton = new SimpleButton();
            this.totalInvoiceVoidedLabel = new LabelControl();
            this.totalPaymentsEdit = new MaskedTextEditor();
            this.totalRefundsLabel = new LabelControl();
            this.totalInvoicesEdit = new MaskedTextEditor();
            this.totalInvoicesLabel = new LabelControl();
            this.totalAdjustmentsEdit = new MaskedTextEditor();
            this.addressMemo = new MemoEdit();
            this.addressLabel = new LabelControl();
            this.stateEdit = new MaskedTextEditor();
            this.stateLabel = new LabelControl();
            this.countryEdit = new MaskedTextEditor();
            this.countryLabel = new LabelControl();
            this.cityEdit = new MaskedTextEditor();
            this.cityLabel = new LabelControl();
            this.zipCodeEdit = new MaskedTextEditor();
            this.zipCodeLabel = new LabelControl();
            this.emailLabel = new LabelControl();
            this.faxEdit = new MaskedTextEditor();
            this.faxLabel = new LabelControl();
            this.emailEdit = new MaskedTextEditor();
            this.mobileLabel = new LabelControl();
            this.mobileEdit = new MaskedTextEditor();
            this.phoneLabel = new LabelControl();
            this.phoneEdit = new MaskedTextEditor();
            this.roomLabel = new LabelControl();
            this.roomEdit = new MaskedTextEditor();
            this.unitLabel = new LabelControl();
            this.unitEdit = new MaskedTextEditor();
            this.birthDateLabel = new LabelControl();
            this.birthDateEdit = new MaskedTextEditor();
            this.codeLabel = new LabelControl();
            this.codeEdit = new MaskedTextEditor();
            this.nameLabelEdit = new LabelControl();
            this.nameEdit = new MaskedTextEditor();
            this.patientGroup = new GroupControl();
            this.balanceLabel = new LabelControl();
            this.totalInvoiceVoidedEdit = new MaskedTextEditor();
            this.balanceEdit = new MaskedTextEditor();
            this.totalUsedCreditsLabel = new LabelControl();
            this.transactionsGroup = new GroupControl();
            this.patientIdLabel = new LabelControl();
            this.totalRefundsEdit = new MaskedTextEditor();
            this.totalPaymentsLabel = new LabelControl();
            this.availableCreditEdit = new MaskedTextEditor();
            this.totalUsedCreditsEdit = new MaskedTextEditor();
            this.availableRefundableCreditEdit = new MaskedTextEditor();
            this.availableNonRefundableCreditLabel = new LabelControl();
            this.availableNonRefundableCreditEdit = new MaskedTextEditor();
            this.availableCreditLabel = new LabelControl();
            this.nameLabel = new LabelControl();
            this.bottomPanel = new PanelControl();
            this.transactionsGrid = new ExpressGridEditEntity();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            ((ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)this.addressMemo.Properties).BeginInit();
            ((ISupportInitialize)this.patientGroup).BeginInit();
            this.patientGroup.SuspendLayout();
            ((ISupportInitialize)this.transactionsGroup).BeginInit();
            this.transactionsGroup.SuspendLayout();
            ((ISupportInitialize)this.bottomPanel).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1345, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.refreshButton);
            this.topPanel.Controls.Add(this.closeButton);
            this.topPanel.Controls.Add(this.editButton);
            this.topPanel.Controls.Add(this.printButton);
            this.topPanel.Controls.Add(this.totalInvoiceVoidedLabel);
            this.topPanel.Controls.Add(this.totalPaymentsEdit);
            this.topPanel.Controls.Add(this.totalRefundsLabel);
            this.topPanel.Controls.Add(this.totalInvoicesEdit);
            this.topPanel.Controls.Add(this.totalInvoicesLabel);
            this.topPanel.Controls.Add(this.totalAdjustmentsEdit);
            this.topPanel.Controls.Add(this.addressMemo);
            this.topPanel.Controls.Add(this.addressLabel);
            this.topPanel.Controls.Add(this.stateEdit);
            this.topPanel.Controls.Add(this.stateLabel);
            this.topPanel.Controls.Add(this.countryEdit);
            this.topPanel.Controls.Add(this.countryLabel);
            this.topPanel.Controls.Add(this.cityEdit);
            this.topPanel.Controls.Add(this.cityLabel);
            this.topPanel.Controls.Add(this.zipCodeEdit);
            this.topPanel.Controls.Add(this.zipCodeLabel);
            this.topPanel.Controls.Add(this.emailLabel);
            this.topPanel.Controls.Add(this.faxEdit);
            this.topPanel.Controls.Add(this.faxLabel);
            this.topPanel.Controls.Add(this.emailEdit);
            this.topPanel.Controls.Add(this.mobileLabel);
            this.topPanel.Controls.Add(this.mobileEdit);
            this.topPanel.Controls.Add(this.phoneLabel);
            this.topPanel.Controls.Add(this.phoneEdit);
            this.topPanel.Controls.Add(this.roomLabel);
            this.topPanel.Controls.Add(this.roomEdit);
            this.topPanel.Controls.Add(this.unitLabel);
            this.topPanel.Controls.Add(this.unitEdit);
            this.topPanel.Controls.Add(this.birthDateLabel);
            this.topPanel.Controls.Add(this.birthDateEdit);
            this.topPanel.Controls.Add(this.codeLabel);
            this.topPanel.Controls.Add(this.codeEdit);
            this.topPanel.Controls.Add(this.nameLabelEdit);
            this.topPanel.Controls.Add(this.nameEdit);
            this.topPanel.Controls.Add(this.patientGroup);
            this.topPanel.Controls.Add(this.transactionsGroup);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 4);
            this.topPanel.Name = ResourceStrings.GetString2(334343);
            this.topPanel.Size = new Size(1345, 273);
            this.topPanel.TabIndex = 1;
            // 
            // refreshButton
            // 
            this.refreshButton.AutoSize = true;
            this.refreshButton.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            this.refreshButton.Location = new Point(289, 20);
            this.refreshButton.Name = ResourceStrings.GetString2(158198);
            this.refreshButton.Size = new Size(24, 22);
            this.refreshButton.TabIndex = 130;
            this.refreshButton.Click += new EventHandler(this.OnReloadRequested);
            // 
            // closeButton
            // 
            this.closeButton.AutoSize = true;
            this.closeButton.ImageOptions.Image = LIS.Properties.Resources.Patient_img16;
            this.closeButton.Location = new Point(264, 20);
            this.closeButton.Name = ResourceStrings.GetString2(334362);
            this.closeButton.Size = new Size(24, 22);
            this.closeButton.TabIndex = 129;
            this.closeButton.Click += new EventHandler(this.OnSelectPatient);
            // 
            // editButton
            // 
            this.editButton.Enabled = false;
            this.editButton.Location = new Point(1225, 51);
            this.editButton.Name = ResourceStrings.GetString2(334391);
            this.editButton.Size = new Size(99, 23);
            this.editButton.TabIndex = 128;
            this.editButton.Text = ResourceStrings.GetString2(332222);
            this.editButton.Click += new EventHandler(this.OnAmountPaymentClick);
            // 
            // printButton
            // 
            this.printButton.Enabled = false;
            this.printButton.Location = new Point(1225, 24);
            this.printButton.Name = ResourceStrings.GetString2(334416);
            this.printButton.Size = new Size(99, 23);
            this.printButton.TabIndex = 127;
            this.printButton.Text = ResourceStrings.GetString2(334441);
            this.printButton.Click += new EventHandler(this.OnPaymentClick);
            // 
            // totalInvoiceVoidedLabel
            // 
            this.totalInvoiceVoidedLabel.Appearance.FontSizeDelta = 1;
            this.totalInvoiceVoidedLabel.Appearance.Options.UseFont = true;
            this.totalInvoiceVoidedLabel.Location = new Point(707, 76);
            this.totalInvoiceVoidedLabel.Name = ResourceStrings.GetString2(203839);
            this.totalInvoiceVoidedLabel.Size = new Size(53, 14);
            this.totalInvoiceVoidedLabel.TabIndex = 114;
            this.totalInvoiceVoidedLabel.Text = ResourceStrings.GetString2(53968);
            // 
            // totalPaymentsEdit
            // 
            this.totalPaymentsEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.totalPaymentsEdit.EditMask = ResourceStrings.GetString2(283272);
            this.totalPaymentsEdit.EditorEnabled = false;
            this.totalPaymentsEdit.MaskKind = MaskType.Numeric;
            this.totalPaymentsEdit.Location = new Point(823, 73);
            this.totalPaymentsEdit.Name = ResourceStrings.GetString2(334462);
            this.totalPaymentsEdit.ShowPlaceHolderChars = true;
            this.totalPaymentsEdit.Size = new Size(95, 20);
            this.totalPaymentsEdit.TabIndex = 113;
            // 
            // totalRefundsLabel
            // 
            this.totalRefundsLabel.Appearance.FontSizeDelta = 1;
            this.totalRefundsLabel.Appearance.Options.UseFont = true;
            this.totalRefundsLabel.Location = new Point(707, 50);
            this.totalRefundsLabel.Name = ResourceStrings.GetString2(203293);
            this.totalRefundsLabel.Size = new Size(44, 14);
            this.totalRefundsLabel.TabIndex = 110;
            this.totalRefundsLabel.Text = ResourceStrings.GetString2(334495);
            // 
            // totalInvoicesEdit
            // 
            this.totalInvoicesEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.totalInvoicesEdit.EditMask = ResourceStrings.GetString2(283272);
            this.totalInvoicesEdit.EditorEnabled = false;
            this.totalInvoicesEdit.MaskKind = MaskType.Numeric;
            this.totalInvoicesEdit.Location = new Point(823, 47);
            this.totalInvoicesEdit.Name = ResourceStrings.GetString2(334512);
            this.totalInvoicesEdit.ShowPlaceHolderChars = true;
            this.totalInvoicesEdit.Size = new Size(95, 20);
            this.totalInvoicesEdit.TabIndex = 109;
            // 
            // totalInvoicesLabel
            // 
            this.totalInvoicesLabel.Appearance.FontSizeDelta = 1;
            this.totalInvoicesLabel.Appearance.Options.UseFont = true;
            this.totalInvoicesLabel.Location = new Point(707, 102);
            this.totalInvoicesLabel.Name = ResourceStrings.GetString2(203233);
            this.totalInvoicesLabel.Size = new Size(69, 14);
            this.totalInvoicesLabel.TabIndex = 108;
            this.totalInvoicesLabel.Text = ResourceStrings.GetString2(334545);
            // 
            // totalAdjustmentsEdit
            // 
            this.totalAdjustmentsEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.totalAdjustmentsEdit.EditMask = ResourceStrings.GetString2(283272);
            this.totalAdjustmentsEdit.EditorEnabled = false;
            this.totalAdjustmentsEdit.MaskKind = MaskType.Numeric;
            this.totalAdjustmentsEdit.Location = new Point(823, 99);
            this.totalAdjustmentsEdit.Name = ResourceStrings.GetString2(334568);
            this.totalAdjustmentsEdit.ShowPlaceHolderChars = true;
            this.totalAdjustmentsEdit.Size = new Size(95, 20);
            this.totalAdjustmentsEdit.TabIndex = 107;
            // 
            // addressMemo
            // 
            this.addressMemo.Enabled = false;
            this.addressMemo.Location = new Point(420, 47);
            this.addressMemo.Name = ResourceStrings.GetString2(106355);
            this.addressMemo.Size = new Size(248, 98);
            this.addressMemo.TabIndex = 106;
            // 
            // addressLabel
            // 
            this.addressLabel.Appearance.FontSizeDelta = 1;
            this.addressLabel.Appearance.Options.UseFont = true;
            this.addressLabel.Location = new Point(355, 180);
            this.addressLabel.Name = ResourceStrings.GetString2(197432);
            this.addressLabel.Size = new Size(30, 14);
            this.addressLabel.TabIndex = 105;
            this.addressLabel.Text = ResourceStrings.GetString2(285700);
            // 
            // stateEdit
            // 
            this.stateEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.stateEdit.EditMask = "";
            this.stateEdit.EditorEnabled = false;
            this.stateEdit.MaskKind = MaskType.None;
            this.stateEdit.Location = new Point(420, 177);
            this.stateEdit.Name = ResourceStrings.GetString2(334607);
            this.stateEdit.ShowPlaceHolderChars = true;
            this.stateEdit.Size = new Size(248, 20);
            this.stateEdit.TabIndex = 104;
            // 
            // stateLabel
            // 
            this.stateLabel.Appearance.FontSizeDelta = 1;
            this.stateLabel.Appearance.Options.UseFont = true;
            this.stateLabel.Location = new Point(355, 232);
            this.stateLabel.Name = ResourceStrings.GetString2(197876);
            this.stateLabel.Size = new Size(43, 14);
            this.stateLabel.TabIndex = 103;
            this.stateLabel.Text = ResourceStrings.GetString2(334624);
            // 
            // countryEdit
            // 
            this.countryEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.countryEdit.EditMask = "";
            this.countryEdit.EditorEnabled = false;
            this.countryEdit.MaskKind = MaskType.None;
            this.countryEdit.Location = new Point(420, 229);
            this.countryEdit.Name = ResourceStrings.GetString2(334639);
            this.countryEdit.ShowPlaceHolderChars = true;
            this.countryEdit.Size = new Size(248, 20);
            this.countryEdit.TabIndex = 102;
            // 
            // countryLabel
            // 
            this.countryLabel.Appearance.FontSizeDelta = 1;
            this.countryLabel.Appearance.Options.UseFont = true;
            this.countryLabel.Location = new Point(355, 154);
            this.countryLabel.Name = ResourceStrings.GetString2(197724);
            this.countryLabel.Size = new Size(20, 14);
            this.countryLabel.TabIndex = 101;
            this.countryLabel.Text = ResourceStrings.GetString2(285799);
            // 
            // cityEdit
            // 
            this.cityEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.cityEdit.EditMask = "";
            this.cityEdit.EditorEnabled = false;
            this.cityEdit.MaskKind = MaskType.None;
            this.cityEdit.Location = new Point(420, 151);
            this.cityEdit.Name = ResourceStrings.GetString2(334660);
            this.cityEdit.ShowPlaceHolderChars = true;
            this.cityEdit.Size = new Size(248, 20);
            this.cityEdit.TabIndex = 100;
            // 
            // cityLabel
            // 
            this.cityLabel.Appearance.FontSizeDelta = 1;
            this.cityLabel.Appearance.Options.UseFont = true;
            this.cityLabel.Location = new Point(355, 206);
            this.cityLabel.Name = ResourceStrings.GetString2(193091);
            this.cityLabel.Size = new Size(48, 14);
            this.cityLabel.TabIndex = 99;
            this.cityLabel.Text = ResourceStrings.GetString2(285782);
            // 
            // zipCodeEdit
            // 
            this.zipCodeEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.zipCodeEdit.EditMask = "";
            this.zipCodeEdit.EditorEnabled = false;
            this.zipCodeEdit.MaskKind = MaskType.None;
            this.zipCodeEdit.Location = new Point(420, 203);
            this.zipCodeEdit.Name = ResourceStrings.GetString2(334675);
            this.zipCodeEdit.ShowPlaceHolderChars = true;
            this.zipCodeEdit.Size = new Size(248, 20);
            this.zipCodeEdit.TabIndex = 98;
            // 
            // zipCodeLabel
            // 
            this.zipCodeLabel.Appearance.FontSizeDelta = 1;
            this.zipCodeLabel.Appearance.Options.UseFont = true;
            this.zipCodeLabel.Location = new Point(355, 49);
            this.zipCodeLabel.Name = ResourceStrings.GetString2(188198);
            this.zipCodeLabel.Size = new Size(43, 14);
            this.zipCodeLabel.TabIndex = 97;
            this.zipCodeLabel.Text = ResourceStrings.GetString2(160717);
            // 
            // emailLabel
            // 
            this.emailLabel.Appearance.FontSizeDelta = 1;
            this.emailLabel.Appearance.Options.UseFont = true;
            this.emailLabel.Location = new Point(16, 232);
            this.emailLabel.Name = ResourceStrings.GetString2(188171);
            this.emailLabel.Size = new Size(18, 14);
            this.emailLabel.TabIndex = 95;
            this.emailLabel.Text = ResourceStrings.GetString2(148619);
            // 
            // faxEdit
            // 
            this.faxEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.faxEdit.EditMask = "";
            this.faxEdit.EditorEnabled = false;
            this.faxEdit.MaskKind = MaskType.None;
            this.faxEdit.Location = new Point(87, 229);
            this.faxEdit.Name = ResourceStrings.GetString2(148711);
            this.faxEdit.ShowPlaceHolderChars = true;
            this.faxEdit.Size = new Size(226, 20);
            this.faxEdit.TabIndex = 94;
            // 
            // faxLabel
            // 
            this.faxLabel.Appearance.FontSizeDelta = 1;
            this.faxLabel.Appearance.Options.UseFont = true;
            this.faxLabel.Location = new Point(16, 206);
            this.faxLabel.Name = ResourceStrings.GetString2(193251);
            this.faxLabel.Size = new Size(27, 14);
            this.faxLabel.TabIndex = 93;
            this.faxLabel.Text = ResourceStrings.GetString2(148639);
            // 
            // emailEdit
            // 
            this.emailEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.emailEdit.EditMask = "";
            this.emailEdit.EditorEnabled = false;
            this.emailEdit.MaskKind = MaskType.None;
            this.emailEdit.Location = new Point(87, 203);
            this.emailEdit.Name = ResourceStrings.GetString2(148724);
            this.emailEdit.ShowPlaceHolderChars = true;
            this.emailEdit.Size = new Size(226, 20);
            this.emailEdit.TabIndex = 92;
            // 
            // mobileLabel
            // 
            this.mobileLabel.Appearance.FontSizeDelta = 1;
            this.mobileLabel.Appearance.Options.UseFont = true;
            this.mobileLabel.Location = new Point(16, 180);
            this.mobileLabel.Name = ResourceStrings.GetString2(193332);
            this.mobileLabel.Size = new Size(34, 14);
            this.mobileLabel.TabIndex = 91;
            this.mobileLabel.Text = ResourceStrings.GetString2(286548);
            // 
            // mobileEdit
            // 
            this.mobileEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.mobileEdit.EditMask = "";
            this.mobileEdit.EditorEnabled = false;
            this.mobileEdit.MaskKind = MaskType.None;
            this.mobileEdit.Location = new Point(87, 177);
            this.mobileEdit.Name = ResourceStrings.GetString2(286529);
            this.mobileEdit.ShowPlaceHolderChars = true;
            this.mobileEdit.Size = new Size(226, 20);
            this.mobileEdit.TabIndex = 90;
            // 
            // phoneLabel
            // 
            this.phoneLabel.Appearance.FontSizeDelta = 1;
            this.phoneLabel.Appearance.Options.UseFont = true;
            this.phoneLabel.Location = new Point(16, 154);
            this.phoneLabel.Name = ResourceStrings.GetString2(187994);
            this.phoneLabel.Size = new Size(35, 14);
            this.phoneLabel.TabIndex = 89;
            this.phoneLabel.Text = ResourceStrings.GetString2(106992);
            // 
            // phoneEdit
            // 
            this.phoneEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.phoneEdit.EditMask = "";
            this.phoneEdit.EditorEnabled = false;
            this.phoneEdit.MaskKind = MaskType.None;
            this.phoneEdit.Location = new Point(87, 151);
            this.phoneEdit.Name = ResourceStrings.GetString2(148694);
            this.phoneEdit.ShowPlaceHolderChars = true;
            this.phoneEdit.Size = new Size(226, 20);
            this.phoneEdit.TabIndex = 88;
            // 
            // roomLabel
            // 
            this.roomLabel.Appearance.FontSizeDelta = 1;
            this.roomLabel.Appearance.Options.UseFont = true;
            this.roomLabel.Location = new Point(16, 128);
            this.roomLabel.Name = ResourceStrings.GetString2(187967);
            this.roomLabel.Size = new Size(31, 14);
            this.roomLabel.TabIndex = 87;
            this.roomLabel.Text = ResourceStrings.GetString2(151115);
            // 
            // roomEdit
            // 
            this.roomEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.roomEdit.EditMask = "";
            this.roomEdit.EditorEnabled = false;
            this.roomEdit.MaskKind = MaskType.None;
            this.roomEdit.Location = new Point(87, 125);
            this.roomEdit.Name = ResourceStrings.GetString2(312995);
            this.roomEdit.ShowPlaceHolderChars = true;
            this.roomEdit.Size = new Size(226, 20);
            this.roomEdit.TabIndex = 86;
            // 
            // unitLabel
            // 
            this.unitLabel.Appearance.FontSizeDelta = 1;
            this.unitLabel.Appearance.Options.UseFont = true;
            this.unitLabel.Location = new Point(16, 102);
            this.unitLabel.Name = ResourceStrings.GetString2(159249);
            this.unitLabel.Size = new Size(22, 14);
            this.unitLabel.TabIndex = 85;
            this.unitLabel.Text = ResourceStrings.GetString2(107156);
            // 
            // unitEdit
            // 
            this.unitEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.unitEdit.EditMask = "";
            this.unitEdit.EditorEnabled = false;
            this.unitEdit.MaskKind = MaskType.None;
            this.unitEdit.Location = new Point(87, 99);
            this.unitEdit.Name = ResourceStrings.GetString2(334696);
            this.unitEdit.ShowPlaceHolderChars = true;
            this.unitEdit.Size = new Size(226, 20);
            this.unitEdit.TabIndex = 84;
            // 
            // birthDateLabel
            // 
            this.birthDateLabel.Appearance.FontSizeDelta = 1;
            this.birthDateLabel.Appearance.Options.UseFont = true;
            this.birthDateLabel.Location = new Point(16, 76);
            this.birthDateLabel.Name = ResourceStrings.GetString2(160634);
            this.birthDateLabel.Size = new Size(55, 14);
            this.birthDateLabel.TabIndex = 83;
            this.birthDateLabel.Text = ResourceStrings.GetString2(106938);
            // 
            // birthDateEdit
            // 
            this.birthDateEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.birthDateEdit.EditMask = "";
            this.birthDateEdit.EditorEnabled = false;
            this.birthDateEdit.MaskKind = MaskType.None;
            this.birthDateEdit.Location = new Point(87, 73);
            this.birthDateEdit.Name = ResourceStrings.GetString2(334711);
            this.birthDateEdit.ShowPlaceHolderChars = true;
            this.birthDateEdit.Size = new Size(226, 20);
            this.birthDateEdit.TabIndex = 82;
            // 
            // codeLabel
            // 
            this.codeLabel.Appearance.FontSizeDelta = 1;
            this.codeLabel.Appearance.Options.UseFont = true;
            this.codeLabel.Location = new Point(16, 50);
            this.codeLabel.Name = ResourceStrings.GetString2(160096);
            this.codeLabel.Size = new Size(54, 14);
            this.codeLabel.TabIndex = 81;
            this.codeLabel.Text = ResourceStrings.GetString2(151914);
            // 
            // codeEdit
            // 
            this.codeEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.codeEdit.EditMask = "";
            this.codeEdit.EditorEnabled = false;
            this.codeEdit.MaskKind = MaskType.None;
            this.codeEdit.Location = new Point(87, 47);
            this.codeEdit.Name = ResourceStrings.GetString2(183360);
            this.codeEdit.ShowPlaceHolderChars = true;
            this.codeEdit.Size = new Size(226, 20);
            this.codeEdit.TabIndex = 80;
            // 
            // nameLabelEdit
            // 
            this.nameLabelEdit.Appearance.FontSizeDelta = 1;
            this.nameLabelEdit.Appearance.Options.UseFont = true;
            this.nameLabelEdit.Location = new Point(16, 24);
            this.nameLabelEdit.Name = ResourceStrings.GetString2(161377);
            this.nameLabelEdit.Size = new Size(39, 14);
            this.nameLabelEdit.TabIndex = 79;
            this.nameLabelEdit.Text = ResourceStrings.GetString2(152077);
            // 
            // nameEdit
            // 
            this.nameEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.nameEdit.EditMask = "";
            this.nameEdit.EditorEnabled = false;
            this.nameEdit.MaskKind = MaskType.None;
            this.nameEdit.Location = new Point(87, 21);
            this.nameEdit.Name = ResourceStrings.GetString2(334736);
            this.nameEdit.ShowPlaceHolderChars = true;
            this.nameEdit.Size = new Size(175, 20);
            this.nameEdit.TabIndex = 78;
            // 
            // patientGroup
            // 
            this.patientGroup.Controls.Add(this.balanceLabel);
            this.patientGroup.Controls.Add(this.totalInvoiceVoidedEdit);
            this.patientGroup.Controls.Add(this.balanceEdit);
            this.patientGroup.Controls.Add(this.totalUsedCreditsLabel);
            this.patientGroup.Location = new Point(693, 20);
            this.patientGroup.Name = ResourceStrings.GetString2(334765);
            this.patientGroup.Size = new Size(239, 177);
            this.patientGroup.TabIndex = 133;
            this.patientGroup.Text = ResourceStrings.GetString2(334788);
            // 
            // balanceLabel
            // 
            this.balanceLabel.Appearance.FontSizeDelta = 1;
            this.balanceLabel.Appearance.FontStyleDelta = FontStyle.Bold;
            this.balanceLabel.Appearance.Options.UseFont = true;
            this.balanceLabel.Location = new Point(14, 134);
            this.balanceLabel.Name = ResourceStrings.GetString2(202181);
            this.balanceLabel.Size = new Size(46, 14);
            this.balanceLabel.TabIndex = 132;
            this.balanceLabel.Text = ResourceStrings.GetString2(334801);
            // 
            // totalInvoiceVoidedEdit
            // 
            this.totalInvoiceVoidedEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.totalInvoiceVoidedEdit.EditMask = ResourceStrings.GetString2(283272);
            this.totalInvoiceVoidedEdit.EditorEnabled = false;
            this.totalInvoiceVoidedEdit.MaskKind = MaskType.Numeric;
            this.totalInvoiceVoidedEdit.Location = new Point(130, 105);
            this.totalInvoiceVoidedEdit.Name = ResourceStrings.GetString2(334816);
            this.totalInvoiceVoidedEdit.ShowPlaceHolderChars = true;
            this.totalInvoiceVoidedEdit.Size = new Size(95, 20);
            this.totalInvoiceVoidedEdit.TabIndex = 115;
            // 
            // balanceEdit
            // 
            this.balanceEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.balanceEdit.EditMask = ResourceStrings.GetString2(283272);
            this.balanceEdit.EditorEnabled = false;
            this.balanceEdit.MaskKind = MaskType.Numeric;
            this.balanceEdit.Location = new Point(130, 131);
            this.balanceEdit.Name = ResourceStrings.GetString2(334845);
            this.balanceEdit.ShowPlaceHolderChars = true;
            this.balanceEdit.Size = new Size(95, 20);
            this.balanceEdit.TabIndex = 131;
            // 
            // totalUsedCreditsLabel
            // 
            this.totalUsedCreditsLabel.Appearance.FontSizeDelta = 1;
            this.totalUsedCreditsLabel.Appearance.Options.UseFont = true;
            this.totalUsedCreditsLabel.Location = new Point(14, 108);
            this.totalUsedCreditsLabel.Name = ResourceStrings.GetString2(203740);
            this.totalUsedCreditsLabel.Size = new Size(86, 14);
            this.totalUsedCreditsLabel.TabIndex = 116;
            this.totalUsedCreditsLabel.Text = ResourceStrings.GetString2(334876);
            // 
            // transactionsGroup
            // 
            this.transactionsGroup.Controls.Add(this.patientIdLabel);
            this.transactionsGroup.Controls.Add(this.totalRefundsEdit);
            this.transactionsGroup.Controls.Add(this.totalPaymentsLabel);
            this.transactionsGroup.Controls.Add(this.availableCreditEdit);
            this.transactionsGroup.Controls.Add(this.totalUsedCreditsEdit);
            this.transactionsGroup.Controls.Add(this.availableRefundableCreditEdit);
            this.transactionsGroup.Controls.Add(this.availableNonRefundableCreditLabel);
            this.transactionsGroup.Controls.Add(this.availableNonRefundableCreditEdit);
            this.transactionsGroup.Controls.Add(this.availableCreditLabel);
            this.transactionsGroup.Controls.Add(this.nameLabel);
            this.transactionsGroup.Location = new Point(963, 21);
            this.transactionsGroup.Name = ResourceStrings.GetString2(334907);
            this.transactionsGroup.Size = new Size(240, 176);
            this.transactionsGroup.TabIndex = 134;
            this.transactionsGroup.Text = ResourceStrings.GetString2(334932);
            // 
            // patientIdLabel
            // 
            this.patientIdLabel.Appearance.FontSizeDelta = 1;
            this.patientIdLabel.Appearance.FontStyleDelta = FontStyle.Bold;
            this.patientIdLabel.Appearance.Options.UseFont = true;
            this.patientIdLabel.Location = new Point(16, 132);
            this.patientIdLabel.Name = ResourceStrings.GetString2(204112);
            this.patientIdLabel.Size = new Size(54, 14);
            this.patientIdLabel.TabIndex = 133;
            this.patientIdLabel.Text = ResourceStrings.GetString2(334947);
            // 
            // totalRefundsEdit
            // 
            this.totalRefundsEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.totalRefundsEdit.EditMask = ResourceStrings.GetString2(283272);
            this.totalRefundsEdit.EditorEnabled = false;
            this.totalRefundsEdit.MaskKind = MaskType.Numeric;
            this.totalRefundsEdit.Location = new Point(130, 78);
            this.totalRefundsEdit.Name = ResourceStrings.GetString2(334966);
            this.totalRefundsEdit.ShowPlaceHolderChars = true;
            this.totalRefundsEdit.Size = new Size(95, 20);
            this.totalRefundsEdit.TabIndex = 111;
            // 
            // totalPaymentsLabel
            // 
            this.totalPaymentsLabel.Appearance.FontSizeDelta = 1;
            this.totalPaymentsLabel.Appearance.Options.UseFont = true;
            this.totalPaymentsLabel.Location = new Point(16, 82);
            this.totalPaymentsLabel.Name = ResourceStrings.GetString2(203810);
            this.totalPaymentsLabel.Size = new Size(44, 14);
            this.totalPaymentsLabel.TabIndex = 112;
            this.totalPaymentsLabel.Text = ResourceStrings.GetString2(334997);
            // 
            // availableCreditEdit
            // 
            this.availableCreditEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.availableCreditEdit.EditMask = ResourceStrings.GetString2(283272);
            this.availableCreditEdit.EditorEnabled = false;
            this.availableCreditEdit.MaskKind = MaskType.Numeric;
            this.availableCreditEdit.Location = new Point(130, 129);
            this.availableCreditEdit.Name = ResourceStrings.GetString2(335012);
            this.availableCreditEdit.ShowPlaceHolderChars = true;
            this.availableCreditEdit.Size = new Size(95, 20);
            this.availableCreditEdit.TabIndex = 121;
            // 
            // totalUsedCreditsEdit
            // 
            this.totalUsedCreditsEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.totalUsedCreditsEdit.EditMask = ResourceStrings.GetString2(283272);
            this.totalUsedCreditsEdit.EditorEnabled = false;
            this.totalUsedCreditsEdit.MaskKind = MaskType.Numeric;
            this.totalUsedCreditsEdit.Location = new Point(130, 104);
            this.totalUsedCreditsEdit.Name = ResourceStrings.GetString2(335049);
            this.totalUsedCreditsEdit.ShowPlaceHolderChars = true;
            this.totalUsedCreditsEdit.Size = new Size(95, 20);
            this.totalUsedCreditsEdit.TabIndex = 117;
            // 
            // availableRefundableCreditEdit
            // 
            this.availableRefundableCreditEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.availableRefundableCreditEdit.EditMask = ResourceStrings.GetString2(283272);
            this.availableRefundableCreditEdit.EditorEnabled = false;
            this.availableRefundableCreditEdit.MaskKind = MaskType.Numeric;
            this.availableRefundableCreditEdit.Location = new Point(130, 26);
            this.availableRefundableCreditEdit.Name = ResourceStrings.GetString2(335076);
            this.availableRefundableCreditEdit.ShowPlaceHolderChars = true;
            this.availableRefundableCreditEdit.Size = new Size(95, 20);
            this.availableRefundableCreditEdit.TabIndex = 125;
            // 
            // availableNonRefundableCreditLabel
            // 
            this.availableNonRefundableCreditLabel.Appearance.FontSizeDelta = 1;
            this.availableNonRefundableCreditLabel.Appearance.Options.UseFont = true;
            this.availableNonRefundableCreditLabel.Location = new Point(16, 107);
            this.availableNonRefundableCreditLabel.Name = ResourceStrings.GetString2(202314);
            this.availableNonRefundableCreditLabel.Size = new Size(76, 14);
            this.availableNonRefundableCreditLabel.TabIndex = 118;
            this.availableNonRefundableCreditLabel.Text = ResourceStrings.GetString2(335121);
            // 
            // availableNonRefundableCreditEdit
            // 
            this.availableNonRefundableCreditEdit.DisabledForeColor = Color.FromArgb(64, 64, 64);
            this.availableNonRefundableCreditEdit.EditMask = ResourceStrings.GetString2(283272);
            this.availableNonRefundableCreditEdit.EditorEnabled = false;
            this.availableNonRefundableCreditEdit.MaskKind = MaskType.Numeric;
            this.availableNonRefundableCreditEdit.Location = new Point(130, 52);
            this.availableNonRefundableCreditEdit.Name = ResourceStrings.GetString2(335150);
            this.availableNonRefundableCreditEdit.ShowPlaceHolderChars = true;
            this.availableNonRefundableCreditEdit.Size = new Size(95, 20);
            this.availableNonRefundableCreditEdit.TabIndex = 119;
            // 
            // availableCreditLabel
            // 
            this.availableCreditLabel.Appearance.FontSizeDelta = 1;
            this.availableCreditLabel.Appearance.Options.UseFont = true;
            this.availableCreditLabel.Location = new Point(16, 55);
            this.availableCreditLabel.Name = ResourceStrings.GetString2(335201);
            this.availableCreditLabel.Size = new Size(87, 14);
            this.availableCreditLabel.TabIndex = 120;
            this.availableCreditLabel.Text = ResourceStrings.GetString2(335230);
            // 
            // nameLabel
            // 
            this.nameLabel.Appearance.FontSizeDelta = 1;
            this.nameLabel.Appearance.Options.UseFont = true;
            this.nameLabel.Location = new Point(16, 29);
            this.nameLabel.Name = ResourceStrings.GetString2(204514);
            this.nameLabel.Size = new Size(61, 14);
            this.nameLabel.TabIndex = 126;
            this.nameLabel.Text = ResourceStrings.GetString2(335259);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.transactionsGrid);
            this.bottomPanel.Dock = DockStyle.Fill;
            this.bottomPanel.Location = new Point(0, 277);
            this.bottomPanel.Name = ResourceStrings.GetString2(160553);
            this.bottomPanel.Size = new Size(1345, 305);
            this.bottomPanel.TabIndex = 2;
            // 
            // transactionsGrid
            // 
            this.transactionsGrid.CurrentReportType = ReportTypeEnum.None;
            this.transactionsGrid.Dock = DockStyle.Fill;
            this.transactionsGrid.Editable = false;
            this.transactionsGrid.Location = new Point(0, 0);
            this.transactionsGrid.Name = ResourceStrings.GetString2(335280);
            this.transactionsGrid.ReadOnly = false;
            this.transactionsGrid.ShowRadioButtonFilters = false;
            this.transactionsGrid.Size = new Size(1345, 305);
            this.transactionsGrid.TabIndex = 0;
            // 
            // AccountManagementPatientForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1345, 582);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.Name = ResourceStrings.GetString2(335309);
            this.Text = ResourceStrings.GetString2(335358);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            ((ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((ISupportInitialize)this.addressMemo.Properties).EndInit();
            ((ISupportInitialize)this.patientGroup).EndInit();
            this.patientGroup.ResumeLayout(false);
            this.patientGroup.PerformLayout();
            ((ISupportInitialize)this.transactionsGroup).EndInit();
            this.transactionsGroup.ResumeLayout(false);
            this.transactionsGroup.PerformLayout();
            ((ISupportInitialize)this.bottomPanel).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
