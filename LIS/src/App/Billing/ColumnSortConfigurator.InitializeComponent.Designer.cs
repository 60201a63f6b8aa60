namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnSortConfigurator));
            this.notesEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.payerSelector = new LabeledStatusBox();
            this.loadingOverlay = new RelationSelector();
            this.chargeList = new LookupPanel();
            this.payerList = new LookupPanel();
            this.billTypeList = new LookupPanel();
            this.testCheck = new DevExpress.XtraEditors.CheckEdit();
            this.includeInactiveCheck = new DevExpress.XtraEditors.CheckEdit();
            this.procedureSelector = new LabeledStatusBox();
            this.onlyActiveCheck = new DevExpress.XtraEditors.CheckEdit();
            this.organismSelector = new LabeledStatusBox();
            this.effectiveDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.chargeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.billTypeSelector = new LabeledStatusBox();
            this.chargeSelector = new LabeledStatusBox();
            this.cacheWriter = new SearchLookUpEditor();
            this.sixthQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.additionalFeesButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.fourthQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.thirdQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.organismsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.firstQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.actionPanel = new DevExpress.XtraEditors.PanelControl();
            this.commentPopup = new CommentButton();
            this.totalLabel = new DevExpress.XtraEditors.LabelControl();
            this.countSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.modifierLoader = new LookupPanel();
            this.countLabel = new DevExpress.XtraEditors.LabelControl();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.detailsGroup = new DevExpress.XtraEditors.GroupControl();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.resetButton = new DevExpress.XtraEditors.SimpleButton();
            this.cptCodeCacheWriter = new MultiSelectLookUp();
            this.overrideCheck = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.topPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.gridPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.rightPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.toolbarPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.statusPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.notesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInactiveCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlyActiveCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chargeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).BeginInit();
            ((System.Windows.Forms.Control)this.actionPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).BeginInit();
            ((System.Windows.Forms.Control)this.detailsGroup).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overrideCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.overrideCheck);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.cptCodeCacheWriter);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.resetButton);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.closeButton);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.actionPanel);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.detailsGroup);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.clearButton);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.countLabel);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.modifierLoader);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.countSpinEdit);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.totalLabel);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.cacheWriter);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.organismSelector);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.notesEdit);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.payerSelector);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.effectiveDateEdit);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.chargeComboBox);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.billTypeSelector);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add(this.chargeSelector);
            ((System.Windows.Forms.Control)this.topPanel).Size = new System.Drawing.Size(1380, 419);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.chargeSelector, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.billTypeSelector, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.chargeComboBox, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.effectiveDateEdit, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.payerSelector, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.notesEdit, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.organismSelector, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.cacheWriter, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.totalLabel, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.countSpinEdit, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.modifierLoader, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.countLabel, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.rightPanel, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.clearButton, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.detailsGroup, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.actionPanel, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.closeButton, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.resetButton, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.cptCodeCacheWriter, 0);
            ((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.overrideCheck, 0);
            // 
            // gridPanel
            // 
            ((DevExpress.XtraEditors.XtraScrollableControl)this.gridPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            ((DevExpress.XtraEditors.XtraScrollableControl)this.gridPanel).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.XtraScrollableControl)this.gridPanel).Appearance.Options.UseBorderColor = true;
            ((System.Windows.Forms.Control)this.gridPanel).Location = new System.Drawing.Point(0, 423);
            ((System.Windows.Forms.Control)this.gridPanel).Size = new System.Drawing.Size(1380, 303);
            // 
            // rightPanel
            // 
            ((System.Windows.Forms.Control)this.rightPanel).Location = new System.Drawing.Point(1291, 0);
            ((System.Windows.Forms.Control)this.rightPanel).Size = new System.Drawing.Size(89, 419);
            // 
            // toolbarPanel
            // 
            ((System.Windows.Forms.Control)this.toolbarPanel).Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            ((System.Windows.Forms.Control)this.statusPanel).Location = new System.Drawing.Point(0, 171);
            ((System.Windows.Forms.Control)this.statusPanel).Size = new System.Drawing.Size(89, 248);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            ((System.Windows.Forms.Control)this.reportGrid).Size = new System.Drawing.Size(1380, 299);
            this.reportGrid.ShowFooter = true;
            // 
            // backgroundPanel
            // 
            ((DevExpress.XtraEditors.XtraScrollableControl)this.HeaderPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            ((DevExpress.XtraEditors.XtraScrollableControl)this.HeaderPanel).Appearance.Options.UseBackColor = true;
            ((System.Windows.Forms.Control)this.HeaderPanel).Size = new System.Drawing.Size(1380, 4);
            // 
            // notesEdit
            // 
            this.notesEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            ((System.Windows.Forms.Control)this.notesEdit).Location = new System.Drawing.Point(120, 9);
            ((System.Windows.Forms.Control)this.notesEdit).Name = "c356c7425bc26e8fc6b430d683640dbca";
            this.notesEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.notesEdit.SaveLiteral = true;
            ((System.Windows.Forms.Control)this.notesEdit).Size = new System.Drawing.Size(163, 20);
            ((System.Windows.Forms.Control)this.notesEdit).TabIndex = 0;
            // 
            // payerSelector
            // 
            this.payerSelector.LabelText = "ctl25_errorProvider";
            ((System.Windows.Forms.Control)this.payerSelector).Location = new System.Drawing.Point(15, 10);
            ((System.Windows.Forms.Control)this.payerSelector).Name = "c44595f00a1ff43eedf05baeaf72ed372";
            this.payerSelector.BadgeVisible = true;
            this.payerSelector.ShowLabelToolTips = true;
            ((System.Windows.Forms.Control)this.payerSelector).Size = new System.Drawing.Size(51, 21);
            ((System.Windows.Forms.Control)this.payerSelector).TabIndex = 53;
            ((System.Windows.Forms.Control)this.payerSelector).TabStop = false;
            this.payerSelector.LabelToolTip = "";
            this.payerSelector.LabelUseMnemonic = false;
            // 
            // loadingOverlay
            // 
            this.loadingOverlay.CheckText = "ctl25_tempPhone";
            this.loadingOverlay.IsChecked = false;
            ((System.Windows.Forms.Control)this.loadingOverlay).Enabled = false;
            this.loadingOverlay.IgnoredOnSearch = true;
            ((System.Windows.Forms.Control)this.loadingOverlay).Location = new System.Drawing.Point(858, 51);
            ((System.Windows.Forms.Control)this.loadingOverlay).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)this.loadingOverlay).Name = "cedac068d0a423f53c1a344d89c284fac";
            this.loadingOverlay.SelectionLimit = 5000;
            this.loadingOverlay.CheckPanelVisible = true;
            this.loadingOverlay.ShowLoadingForm = true;
            this.loadingOverlay.WarningVisible = true;
            ((System.Windows.Forms.Control)this.loadingOverlay).Size = new System.Drawing.Size(273, 150);
            ((System.Windows.Forms.Control)this.loadingOverlay).TabIndex = 6;
            this.loadingOverlay.UseSelectable = false;
            // 
            // chargeList
            // 
            this.chargeList.CaptionText = "ctl24_tempPhone";
            this.chargeList.SelectAll = false;
            ((System.Windows.Forms.Control)this.chargeList).Enabled = false;
            this.chargeList.IgnoredOnSearch = true;
            ((System.Windows.Forms.Control)this.chargeList).Location = new System.Drawing.Point(579, 51);
            ((System.Windows.Forms.Control)this.chargeList).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)this.chargeList).Name = "cac8288e3065694bea0be4f599e31c489";
            this.chargeList.ShowCheckPanel = true;
            this.chargeList.ShowSelectColumn = true;
            this.chargeList.ShowRequiredMark = true;
            ((System.Windows.Forms.Control)this.chargeList).Size = new System.Drawing.Size(273, 150);
            ((System.Windows.Forms.Control)this.chargeList).TabIndex = 5;
            this.chargeList.ExcludeInactive = false;
            this.chargeList.UseSelectable = false;
            // 
            // payerList
            // 
            this.payerList.CaptionText = "ctl26_tempPhone";
            this.payerList.SelectAll = false;
            ((System.Windows.Forms.Control)this.payerList).Enabled = false;
            this.payerList.IgnoredOnSearch = true;
            ((System.Windows.Forms.Control)this.payerList).Location = new System.Drawing.Point(297, 51);
            ((System.Windows.Forms.Control)this.payerList).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)this.payerList).Name = "c1668d145d4536c0ad2ab61943b79b39d";
            this.payerList.ShowCheckPanel = true;
            this.payerList.ShowSelectColumn = true;
            this.payerList.ShowRequiredMark = true;
            ((System.Windows.Forms.Control)this.payerList).Size = new System.Drawing.Size(276, 150);
            ((System.Windows.Forms.Control)this.payerList).TabIndex = 4;
            this.payerList.ExcludeInactive = false;
            this.payerList.UseSelectable = false;
            // 
            // billTypeList
            // 
            this.billTypeList.CaptionText = "ctl36_tempPhone";
            this.billTypeList.SelectAll = false;
            ((System.Windows.Forms.Control)this.billTypeList).Enabled = false;
            this.billTypeList.IgnoredOnSearch = true;
            ((System.Windows.Forms.Control)this.billTypeList).Location = new System.Drawing.Point(15, 51);
            ((System.Windows.Forms.Control)this.billTypeList).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)this.billTypeList).Name = "c99a4876409cd5250cac130f351a3ee2a";
            this.billTypeList.ShowCheckPanel = true;
            this.billTypeList.ShowSelectColumn = true;
            this.billTypeList.ShowRequiredMark = true;
            ((System.Windows.Forms.Control)this.billTypeList).Size = new System.Drawing.Size(276, 150);
            ((System.Windows.Forms.Control)this.billTypeList).TabIndex = 3;
            this.billTypeList.ExcludeInactive = false;
            this.billTypeList.UseSelectable = false;
            this.billTypeList.SelectionChanged += new System.EventHandler<CollectionChangedEventArgs>(this.OnBillingOptionsChanged);
            // 
            // testCheck
            // 
            ((System.Windows.Forms.Control)this.testCheck).Location = new System.Drawing.Point(120, 25);
            ((System.Windows.Forms.Control)this.testCheck).Name = "c0fffc0b9c024a47b821dad4537a7356f";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.testCheck.Properties).Appearance.FontSizeDelta = 1;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.testCheck.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)this.testCheck.Properties).Caption = "Live Data Transmission";
            ((System.Windows.Forms.Control)this.testCheck).Size = new System.Drawing.Size(76, 19);
            ((System.Windows.Forms.Control)this.testCheck).TabIndex = 0;
            this.testCheck.CheckedChanged += new System.EventHandler(this.OnTestSelectionChanged);
            // 
            // includeInactiveCheck
            // 
            ((System.Windows.Forms.Control)this.includeInactiveCheck).Location = new System.Drawing.Point(222, 25);
            ((System.Windows.Forms.Control)this.includeInactiveCheck).Name = "c3f5ed9ff35abf7e6630e2b1312ba99c0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.includeInactiveCheck.Properties).Appearance.FontSizeDelta = 1;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.includeInactiveCheck.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)this.includeInactiveCheck.Properties).Caption = "Complete";
            ((System.Windows.Forms.Control)this.includeInactiveCheck).Size = new System.Drawing.Size(54, 19);
            ((System.Windows.Forms.Control)this.includeInactiveCheck).TabIndex = 1;
            this.includeInactiveCheck.CheckedChanged += new System.EventHandler(this.OnFeeSelectionChanged);
            // 
            // procedureSelector
            // 
            this.procedureSelector.LabelText = "ctl30_errorProvider";
            ((System.Windows.Forms.Control)this.procedureSelector).Location = new System.Drawing.Point(15, 27);
            ((System.Windows.Forms.Control)this.procedureSelector).Name = "c6fd3d56dd95532df24b4daaee3f65119";
            this.procedureSelector.BadgeVisible = true;
            this.procedureSelector.ShowLabelToolTips = true;
            ((System.Windows.Forms.Control)this.procedureSelector).Size = new System.Drawing.Size(51, 21);
            ((System.Windows.Forms.Control)this.procedureSelector).TabIndex = 52;
            ((System.Windows.Forms.Control)this.procedureSelector).TabStop = false;
            this.procedureSelector.LabelToolTip = "";
            this.procedureSelector.LabelUseMnemonic = false;
            // 
            // onlyActiveCheck
            // 
            ((System.Windows.Forms.Control)this.onlyActiveCheck).Location = new System.Drawing.Point(304, 25);
            ((System.Windows.Forms.Control)this.onlyActiveCheck).Name = "c150e63cff339b86ba77de6b4c31597f4";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.onlyActiveCheck.Properties).Appearance.FontSizeDelta = 1;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.onlyActiveCheck.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)this.onlyActiveCheck.Properties).Caption = "On Plate";
            ((System.Windows.Forms.Control)this.onlyActiveCheck).Size = new System.Drawing.Size(60, 19);
            ((System.Windows.Forms.Control)this.onlyActiveCheck).TabIndex = 2;
            this.onlyActiveCheck.CheckedChanged += new System.EventHandler(this.OnProcedureSelectionChanged);
            // 
            // organismSelector
            // 
            this.organismSelector.LabelText = "ctl49_errorProvider";
            ((System.Windows.Forms.Control)this.organismSelector).Location = new System.Drawing.Point(15, 350);
            ((System.Windows.Forms.Control)this.organismSelector).Name = "c7a419afe9633a948cbfafcf03a5d32a8";
            this.organismSelector.BadgeVisible = true;
            this.organismSelector.ShowLabelToolTips = true;
            ((System.Windows.Forms.Control)this.organismSelector).Size = new System.Drawing.Size(97, 21);
            ((System.Windows.Forms.Control)this.organismSelector).TabIndex = 74;
            ((System.Windows.Forms.Control)this.organismSelector).TabStop = false;
            this.organismSelector.LabelToolTip = "";
            this.organismSelector.LabelUseMnemonic = false;
            // 
            // effectiveDateEdit
            // 
            ((DevExpress.XtraEditors.BaseEdit)this.effectiveDateEdit).EditValue = null;
            ((System.Windows.Forms.Control)this.effectiveDateEdit).Location = new System.Drawing.Point(119, 347);
            ((System.Windows.Forms.Control)this.effectiveDateEdit).Name = "c61b9674c7bd50031ecc64ecd61a7c507";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.effectiveDateEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.effectiveDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.effectiveDateEdit.Properties.CalendarTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.effectiveDateEdit.Properties.CalendarTimeProperties).Mask.EditMask = "yyyy/MM/dd HH:mm:ss";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.effectiveDateEdit.Properties).Mask.EditMask = "yyyy/MM/dd HH:mm:ss";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.effectiveDateEdit.Properties).Mask.UseMaskAsDisplayFormat = true;
            ((System.Windows.Forms.Control)this.effectiveDateEdit).Size = new System.Drawing.Size(440, 20);
            ((System.Windows.Forms.Control)this.effectiveDateEdit).TabIndex = 4;
            // 
            // chargeComboBox
            // 
            ((System.Windows.Forms.Control)this.chargeComboBox).Location = new System.Drawing.Point(119, 259);
            ((System.Windows.Forms.Control)this.chargeComboBox).Name = "c3cc1bddb6e74b4eb895030ae7c5ef092";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.chargeComboBox.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.chargeComboBox.Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            ((System.Windows.Forms.Control)this.chargeComboBox).Size = new System.Drawing.Size(440, 20);
            ((System.Windows.Forms.Control)this.chargeComboBox).TabIndex = 2;
            this.chargeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnChargeChanged);
            // 
            // billTypeSelector
            // 
            this.billTypeSelector.LabelText = "ctl52_errorProvider";
            ((System.Windows.Forms.Control)this.billTypeSelector).Location = new System.Drawing.Point(15, 314);
            ((System.Windows.Forms.Control)this.billTypeSelector).Name = "c2f1606505462da3a0a660222bbb30f41";
            this.billTypeSelector.BadgeVisible = true;
            this.billTypeSelector.ShowLabelToolTips = true;
            ((System.Windows.Forms.Control)this.billTypeSelector).Size = new System.Drawing.Size(51, 21);
            ((System.Windows.Forms.Control)this.billTypeSelector).TabIndex = 69;
            ((System.Windows.Forms.Control)this.billTypeSelector).TabStop = false;
            this.billTypeSelector.LabelToolTip = "";
            this.billTypeSelector.LabelUseMnemonic = false;
            // 
            // chargeSelector
            // 
            this.chargeSelector.LabelText = "ctl50_errorProvider";
            ((System.Windows.Forms.Control)this.chargeSelector).Location = new System.Drawing.Point(15, 261);
            ((System.Windows.Forms.Control)this.chargeSelector).Name = "c1a33055c9f3661c7ad2bcfa5362252ee";
            this.chargeSelector.BadgeVisible = true;
            this.chargeSelector.ShowLabelToolTips = true;
            ((System.Windows.Forms.Control)this.chargeSelector).Size = new System.Drawing.Size(61, 21);
            ((System.Windows.Forms.Control)this.chargeSelector).TabIndex = 68;
            ((System.Windows.Forms.Control)this.chargeSelector).TabStop = false;
            this.chargeSelector.LabelToolTip = "";
            this.chargeSelector.LabelUseMnemonic = false;
            // 
            // cacheWriter
            // 
            this.cacheWriter.DesignTimeElementType = null;
            this.cacheWriter.SelectedRowId = default(System.Nullable<int>);
            this.cacheWriter.Enabled = false;
            this.cacheWriter.IgnoredOnSearch = false;
            ((System.Windows.Forms.Control)this.cacheWriter).Location = new System.Drawing.Point(119, 311);
            ((System.Windows.Forms.Control)this.cacheWriter).MaximumSize = new System.Drawing.Size(1000, 24);
            ((System.Windows.Forms.Control)this.cacheWriter).MinimumSize = new System.Drawing.Size(100, 24);
            ((System.Windows.Forms.Control)this.cacheWriter).Name = "c921c809baf765f607b8aad1e1a224675";
            ((System.Windows.Forms.Control)this.cacheWriter).Size = new System.Drawing.Size(440, 24);
            ((System.Windows.Forms.Control)this.cacheWriter).TabIndex = 3;
            this.cacheWriter.ToolTipText = "";
            // 
            // sixthQuantityButton
            // 
            this.sixthQuantityButton.ButtonText = "Blood";
            ((System.Windows.Forms.Control)this.sixthQuantityButton).Location = new System.Drawing.Point(12, 9);
            ((System.Windows.Forms.Control)this.sixthQuantityButton).Name = "cdd3c2eb88d0e9b620a086d92d81802a6";
            this.sixthQuantityButton.SelectedAmount = 0;
            ((System.Windows.Forms.Control)this.sixthQuantityButton).Size = new System.Drawing.Size(124, 28);
            ((System.Windows.Forms.Control)this.sixthQuantityButton).TabIndex = 0;
            this.sixthQuantityButton.TotalAmount = 0;
            ((System.Windows.Forms.Control)this.sixthQuantityButton).Visible = false;
            this.sixthQuantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.OnItemAddTestClick);
            // 
            // additionalFeesButton
            // 
            this.additionalFeesButton.ButtonText = "Organic";
            ((System.Windows.Forms.Control)this.additionalFeesButton).Location = new System.Drawing.Point(12, 35);
            ((System.Windows.Forms.Control)this.additionalFeesButton).Name = "c65aa7aeb15d4e2ed4c41b073ed2ec113";
            this.additionalFeesButton.SelectedAmount = 0;
            ((System.Windows.Forms.Control)this.additionalFeesButton).Size = new System.Drawing.Size(124, 28);
            ((System.Windows.Forms.Control)this.additionalFeesButton).TabIndex = 1;
            this.additionalFeesButton.TotalAmount = 0;
            ((System.Windows.Forms.Control)this.additionalFeesButton).Visible = false;
            this.additionalFeesButton._buttonClickedEvent += (sender, args) => this.SelectAdditionalFees();
            // 
            // fourthQuantityButton
            // 
            this.fourthQuantityButton.ButtonText = "Environment";
            ((System.Windows.Forms.Control)this.fourthQuantityButton).Location = new System.Drawing.Point(12, 61);
            ((System.Windows.Forms.Control)this.fourthQuantityButton).Name = "c472d75cba8f688264672e2c204b636ed";
            this.fourthQuantityButton.SelectedAmount = 0;
            ((System.Windows.Forms.Control)this.fourthQuantityButton).Size = new System.Drawing.Size(124, 28);
            ((System.Windows.Forms.Control)this.fourthQuantityButton).TabIndex = 2;
            this.fourthQuantityButton.TotalAmount = 0;
            ((System.Windows.Forms.Control)this.fourthQuantityButton).Visible = false;
            this.fourthQuantityButton._buttonClickedEvent += (sender, args) => this.EditCombinedProcedures();
            // 
            // thirdQuantityButton
            // 
            this.thirdQuantityButton.ButtonText = "Urine";
            ((System.Windows.Forms.Control)this.thirdQuantityButton).Location = new System.Drawing.Point(12, 87);
            ((System.Windows.Forms.Control)this.thirdQuantityButton).Name = "ca254c32b9afc90d26b5b2d7f3ca80fb4";
            this.thirdQuantityButton.SelectedAmount = 0;
            ((System.Windows.Forms.Control)this.thirdQuantityButton).Size = new System.Drawing.Size(124, 28);
            ((System.Windows.Forms.Control)this.thirdQuantityButton).TabIndex = 3;
            this.thirdQuantityButton.TotalAmount = 0;
            ((System.Windows.Forms.Control)this.thirdQuantityButton).Visible = false;
            this.thirdQuantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.OnItemAddTravelFeeClick);
            // 
            // organismsButton
            // 
            this.organismsButton.ButtonText = "Saliva";
            ((System.Windows.Forms.Control)this.organismsButton).Location = new System.Drawing.Point(12, 113);
            ((System.Windows.Forms.Control)this.organismsButton).Name = "c678918061a30904603a4cdd3c8f82926";
            this.organismsButton.SelectedAmount = 0;
            ((System.Windows.Forms.Control)this.organismsButton).Size = new System.Drawing.Size(124, 28);
            ((System.Windows.Forms.Control)this.organismsButton).TabIndex = 4;
            this.organismsButton.TotalAmount = 0;
            ((System.Windows.Forms.Control)this.organismsButton).Visible = false;
            this.organismsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.btnModifierList_Click);
            // 
            // firstQuantityButton
            // 
            this.firstQuantityButton.ButtonText = "Stool";
            ((System.Windows.Forms.Control)this.firstQuantityButton).Location = new System.Drawing.Point(12, 35);
            ((System.Windows.Forms.Control)this.firstQuantityButton).Name = "cc0fcd91d762fa88bfb35fd4f6f3e17ac";
            this.firstQuantityButton.SelectedAmount = 0;
            ((System.Windows.Forms.Control)this.firstQuantityButton).Size = new System.Drawing.Size(124, 28);
            ((System.Windows.Forms.Control)this.firstQuantityButton).TabIndex = 5;
            this.firstQuantityButton.TotalAmount = 0;
            ((System.Windows.Forms.Control)this.firstQuantityButton).Visible = false;
            this.firstQuantityButton._buttonClickedEvent += (sender, args) => this.EditCombinedSensitivities();
            // 
            // actionPanel
            // 
            this.actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)this.actionPanel).Controls.Add(this.commentPopup);
            ((System.Windows.Forms.Control)this.actionPanel).Controls.Add(this.sixthQuantityButton);
            ((System.Windows.Forms.Control)this.actionPanel).Controls.Add(this.firstQuantityButton);
            ((System.Windows.Forms.Control)this.actionPanel).Controls.Add(this.additionalFeesButton);
            ((System.Windows.Forms.Control)this.actionPanel).Controls.Add(this.organismsButton);
            ((System.Windows.Forms.Control)this.actionPanel).Controls.Add(this.fourthQuantityButton);
            ((System.Windows.Forms.Control)this.actionPanel).Controls.Add(this.thirdQuantityButton);
            ((System.Windows.Forms.Control)this.actionPanel).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)this.actionPanel).Location = new System.Drawing.Point(1159, 0);
            ((System.Windows.Forms.Control)this.actionPanel).Name = "c46d850eecc3a8859158debfb9a792322";
            ((System.Windows.Forms.Control)this.actionPanel).Size = new System.Drawing.Size(132, 419);
            ((System.Windows.Forms.Control)this.actionPanel).TabIndex = 7;
            // 
            // commentPopup
            // 
            this.commentPopup.ButtonText = "Container Type";
            ((System.Windows.Forms.Control)this.commentPopup).Location = new System.Drawing.Point(12, 9);
            ((System.Windows.Forms.Control)this.commentPopup).Name = "c7376c34e3c484d91b4da10113b04d0a8";
            ((System.Windows.Forms.Control)this.commentPopup).Size = new System.Drawing.Size(124, 23);
            ((System.Windows.Forms.Control)this.commentPopup).TabIndex = 6;
            this.commentPopup.UseAsyncLoad = false;
            // 
            // totalLabel
            // 
            ((DevExpress.Utils.AppearanceObject)this.totalLabel.Appearance).FontSizeDelta = 1;
            ((DevExpress.Utils.AppearanceOptions)this.totalLabel.Appearance.Options).UseFont = true;
            ((System.Windows.Forms.Control)this.totalLabel).Location = new System.Drawing.Point(15, 383);
            ((System.Windows.Forms.Control)this.totalLabel).Name = "c69887a7db26647d0a70444ba609e512f";
            ((System.Windows.Forms.Control)this.totalLabel).Size = new System.Drawing.Size(89, 15);
            ((System.Windows.Forms.Control)this.totalLabel).TabIndex = 83;
            ((System.Windows.Forms.Control)this.totalLabel).Text = "Tubes Inserted";
            // 
            // countSpinEdit
            // 
            ((DevExpress.XtraEditors.BaseEdit)this.countSpinEdit).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)this.countSpinEdit).Location = new System.Drawing.Point(119, 381);
            ((System.Windows.Forms.Control)this.countSpinEdit).Name = "c5cf58881a00d4d70f37dc308877650ef";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.countSpinEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.countSpinEdit.Properties.IsFloatValue = false;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.countSpinEdit.Properties).MaskSettings).Set("mask", "(^\"\"$)|(^(0)$)|(^([1-9]([0-9])*)$)");
            ((System.Windows.Forms.Control)this.countSpinEdit).Size = new System.Drawing.Size(404, 20);
            ((System.Windows.Forms.Control)this.countSpinEdit).TabIndex = 5;
            ((DevExpress.XtraEditors.BaseEdit)this.countSpinEdit).EditValueChanged += new System.EventHandler(this.OnCountChanged);
            // 
            // modifierLoader
            // 
            this.modifierLoader.CaptionText = "ctl50_tempPhone";
            this.modifierLoader.SelectAll = false;
            ((System.Windows.Forms.Control)this.modifierLoader).Enabled = false;
            this.modifierLoader.IgnoredOnSearch = true;
            ((System.Windows.Forms.Control)this.modifierLoader).Location = new System.Drawing.Point(865, 261);
            ((System.Windows.Forms.Control)this.modifierLoader).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)this.modifierLoader).Name = "cb0e3872e2e23608ecaee3335a3a6465f";
            this.modifierLoader.ShowCheckPanel = true;
            this.modifierLoader.ShowSelectColumn = true;
            this.modifierLoader.ShowRequiredMark = true;
            ((System.Windows.Forms.Control)this.modifierLoader).Size = new System.Drawing.Size(273, 150);
            ((System.Windows.Forms.Control)this.modifierLoader).TabIndex = 6;
            this.modifierLoader.ExcludeInactive = false;
            this.modifierLoader.UseSelectable = false;
            // 
            // countLabel
            // 
            ((DevExpress.Utils.AppearanceObject)this.countLabel.Appearance).FontSizeDelta = 1;
            ((DevExpress.Utils.AppearanceOptions)this.countLabel.Appearance.Options).UseFont = true;
            ((System.Windows.Forms.Control)this.countLabel).Location = new System.Drawing.Point(529, 383);
            ((System.Windows.Forms.Control)this.countLabel).Name = "c0c80d40313dbd7daa326c852de8ae977";
            ((System.Windows.Forms.Control)this.countLabel).Size = new System.Drawing.Size(27, 15);
            ((System.Windows.Forms.Control)this.countLabel).TabIndex = 85;
            ((System.Windows.Forms.Control)this.countLabel).Text = "mL(s)";
            // 
            // clearButton
            // 
            ((System.Windows.Forms.Control)this.clearButton).BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ((DevExpress.XtraEditors.BaseButton)this.clearButton).ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((DevExpress.Utils.ImageOptions)this.clearButton.ImageOptions).Image = global::LIS.Properties.Resources.info_icon_16;
            this.clearButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            ((System.Windows.Forms.Control)this.clearButton).Location = new System.Drawing.Point(556, 380);
            ((System.Windows.Forms.Control)this.clearButton).Name = "c39afac7a5da51195496d7b638dce810e";
            ((System.Windows.Forms.Control)this.clearButton).Size = new System.Drawing.Size(24, 23);
            ((System.Windows.Forms.Control)this.clearButton).TabIndex = 86;
            this.clearButton.ToolTip = "For Serum Tubes only. Include in manually counted tot.of volume tubes.";
            // 
            // detailsGroup
            // 
            ((System.Windows.Forms.Control)this.detailsGroup).Controls.Add(this.payerList);
            ((System.Windows.Forms.Control)this.detailsGroup).Controls.Add(this.onlyActiveCheck);
            ((System.Windows.Forms.Control)this.detailsGroup).Controls.Add(this.procedureSelector);
            ((System.Windows.Forms.Control)this.detailsGroup).Controls.Add(this.loadingOverlay);
            ((System.Windows.Forms.Control)this.detailsGroup).Controls.Add(this.includeInactiveCheck);
            ((System.Windows.Forms.Control)this.detailsGroup).Controls.Add(this.chargeList);
            ((System.Windows.Forms.Control)this.detailsGroup).Controls.Add(this.testCheck);
            ((System.Windows.Forms.Control)this.detailsGroup).Controls.Add(this.billTypeList);
            ((System.Windows.Forms.Control)this.detailsGroup).Location = new System.Drawing.Point(7, 34);
            ((System.Windows.Forms.Control)this.detailsGroup).Name = "c9638bc75fa7471955a1a256d06ee7436";
            ((System.Windows.Forms.Control)this.detailsGroup).Size = new System.Drawing.Size(1141, 213);
            ((System.Windows.Forms.Control)this.detailsGroup).TabIndex = 1;
            ((System.Windows.Forms.Control)this.detailsGroup).Text = "Additives";
            // 
            // closeButton
            // 
            ((System.Windows.Forms.Control)this.closeButton).BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ((DevExpress.XtraEditors.BaseButton)this.closeButton).ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((DevExpress.Utils.ImageOptions)this.closeButton.ImageOptions).Image = global::LIS.Properties.Resources.info_icon_16;
            this.closeButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            ((System.Windows.Forms.Control)this.closeButton).Location = new System.Drawing.Point(560, 259);
            ((System.Windows.Forms.Control)this.closeButton).Name = "c25a78e3e6b125016b01e7c87adca4c3d";
            ((System.Windows.Forms.Control)this.closeButton).Size = new System.Drawing.Size(20, 20);
            ((System.Windows.Forms.Control)this.closeButton).TabIndex = 89;
            this.closeButton.ToolTip = "For Serum Tubes only. Include in manually counted tot.of volume tubes.";
            // 
            // resetButton
            // 
            ((System.Windows.Forms.Control)this.resetButton).BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ((DevExpress.XtraEditors.BaseButton)this.resetButton).ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((DevExpress.Utils.ImageOptions)this.resetButton.ImageOptions).Image = global::LIS.Properties.Resources.info_icon_16;
            this.resetButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            ((System.Windows.Forms.Control)this.resetButton).Location = new System.Drawing.Point(560, 311);
            ((System.Windows.Forms.Control)this.resetButton).Name = "ce4de8b0c5eda1fa55836f7fef360c967";
            ((System.Windows.Forms.Control)this.resetButton).Size = new System.Drawing.Size(20, 20);
            ((System.Windows.Forms.Control)this.resetButton).TabIndex = 90;
            this.resetButton.ToolTip = "For Serum Tubes only. Include in manually counted tot.of volume tubes.";
            // 
            // cptCodeCacheWriter
            // 
            ((System.Windows.Forms.UserControl)this.cptCodeCacheWriter).AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cptCodeCacheWriter.Caption = "ctl49_tempPhone";
            this.cptCodeCacheWriter.DesignTimeElementType = null;
            ((System.Windows.Forms.Control)this.cptCodeCacheWriter).Location = new System.Drawing.Point(586, 261);
            ((System.Windows.Forms.Control)this.cptCodeCacheWriter).Name = "c2b5160cee58fcb02538ac51722e84d51";
            ((System.Windows.Forms.Control)this.cptCodeCacheWriter).Size = new System.Drawing.Size(273, 150);
            ((System.Windows.Forms.Control)this.cptCodeCacheWriter).TabIndex = 91;
            // 
            // overrideCheck
            // 
            ((System.Windows.Forms.Control)this.overrideCheck).Location = new System.Drawing.Point(119, 286);
            ((System.Windows.Forms.Control)this.overrideCheck).Name = "c97342cc66b686b45b60c4744cdecfa86";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.overrideCheck.Properties).Appearance.FontSizeDelta = 1;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.overrideCheck.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)this.overrideCheck.Properties).Caption = "Allow Overwrite";
            ((System.Windows.Forms.Control)this.overrideCheck).Size = new System.Drawing.Size(84, 19);
            ((System.Windows.Forms.Control)this.overrideCheck).TabIndex = 92;
            // 
            // ColumnSortConfigurator
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((System.Windows.Forms.ContainerControl)this).AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(1380, 726);
            ((DevExpress.XtraEditors.BaseFormIconOptions)this.IconOptions).Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            ((System.Windows.Forms.Control)this).MaximumSize = new System.Drawing.Size(1414, 3000);
            ((System.Windows.Forms.Control)this).MinimumSize = new System.Drawing.Size(1414, 788);
            ((System.Windows.Forms.Control)this).Name = "WorkPointExpress";
            ((System.Windows.Forms.Control)this).Text = "Send Specimens";
            ((System.Windows.Forms.Form)this).Activated += new System.EventHandler(this.OnInsuranceChecked);
            ((System.Windows.Forms.Form)this).Deactivate += new System.EventHandler(this.OnInsuranceUnchecked);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            ((System.Windows.Forms.Control)this.topPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)this.topPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            ((System.Windows.Forms.Control)this.gridPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.Windows.Forms.Control)this.rightPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            ((System.Windows.Forms.Control)this.toolbarPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            ((System.Windows.Forms.Control)this.statusPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.notesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInactiveCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlyActiveCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chargeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).EndInit();
            ((System.Windows.Forms.Control)this.actionPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.countSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).EndInit();
            ((System.Windows.Forms.Control)this.detailsGroup).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.overrideCheck.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
