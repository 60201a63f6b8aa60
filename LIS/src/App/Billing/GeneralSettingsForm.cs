/*
 * Edits one GeneralSetting record on a single form: a required time zone, a set of order and
 * requisition check boxes, and a flags value of concurrence areas. The constructor builds the
 * controls, fills the time zone and area lists, then loads the stored setting into them through
 * ResetState. CanSave refuses to save while no time zone is selected. CreateEntity reads every
 * control back into a new GeneralSetting and folds the checked areas into one flags value. OnShown
 * then fixes the window at the size it has when it is first shown.
 */
namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Utils;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using MIVITIX.Core.Shared.Enums;

    using LIS.Properties;

    using LIS.Services.Setting;

    [Area(typeof(InstrumentMenuItem))]
    internal class GeneralSettingsForm : EntityEditForm2
    {
        #region Properties

        /// <summary>
        /// The time zones offered for selection, by identifier.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, System.TimeZoneInfo> dictionary = new System.Collections.Generic.Dictionary<string, System.TimeZoneInfo>
        {
            { "E. Australia Standard Time", System.TimeZoneInfo.FindSystemTimeZoneById("E. Australia Standard Time") },
            { "W. Australia Standard Time", System.TimeZoneInfo.FindSystemTimeZoneById("W. Australia Standard Time") },
            { "New Zealand Standard Time", System.TimeZoneInfo.FindSystemTimeZoneById("New Zealand Standard Time") },
            { "SE Asia Standard Time", System.TimeZoneInfo.FindSystemTimeZoneById("SE Asia Standard Time") }
        };

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralSettingsForm"/> class.
        /// </summary>
        public GeneralSettingsForm()
        {
            // The order matters here. InitializeData fills the time zone and area lists first, so
            // that ResetState has items to select and check when it applies the stored values.
            this.InitializeComponent();
            this.InitializeData();
            // ResetState runs directly in the constructor, so the controls already show the stored
            // values, or the defaults, before the form is displayed.
            this.ResetState();
        }

        #region Override Methods

        /// <summary>
        /// Loads the configuration settings from the store and sets the corresponding UI controls' values.
        /// </summary>
        protected override void ResetState()
        {
            // When nothing is stored yet, the form shows the defaults of a new GeneralSetting
            // instead of failing on null.
            var configuration = SettingsStore.LoadSetting<GeneralSetting>() ?? new GeneralSetting();
            
            // A null zone and an empty zone are handled the same way, so either one clears the
            // editor.
            if (!string.IsNullOrEmpty(configuration.Timezone))
            {
                // The stored text becomes the editor's value, and CreateEntity reads the same
                // EditValue back as a string, so whatever string the editor holds is saved again
                // unchanged.
                this.ccbeTimeZone.EditValue = configuration.Timezone;
            }
            else
            {
                // With no stored zone the editor is cleared, so CanSave reports the field as
                // required until the user picks one.
                this.ccbeTimeZone.SelectedIndex = -1;
            }

            // Each check box is paired with the boolean of the same name, and CreateEntity writes
            // them back in the same pairs. A new option needs a line here and a line there, or it
            // is loaded but never saved, or saved but never shown.
            this.ceCreateAutomaticOrderDocuments.Checked = configuration.CreateAutomaticOrderDocuments;
            this.ceAutocompleteOrderingPhysicianNewOrder.Checked = configuration.AutocompleteOrderingPhysicianNewOrder;
            this.ceAllowWebAccessForAutomaticDocuments.Checked = configuration.AllowWebAccessForAutomaticDocuments;
            this.ceShowLabelPrinterForNewOrder.Checked = configuration.ShowLabelPrinterForNewOrder;
            this.ceAutocompleteOrderingPhysicianNewRequisition.Checked = configuration.AutocompleteOrderingPhysicianNewRequisition;
            this.ceShowLabelPrinterForNewRequisition.Checked = configuration.ShowLabelPrinterForNewRequisition;
            this.ceEnabledAutomaticExportableDocumentHL7RefLab.Checked = configuration.EnabledAutomaticExportableDocumentHL7RefLab;
            this.ceKeepOpenAfterConvertingRequisition.Checked = configuration.KeepOpenAfterConvertingRequisition;

            //ConcurrenceArea
            if (configuration.ConcurrenceArea != ConcurrenceArea.None)
            {
                // The items are the ones InitializeConcurrenceAreas added, and each item's value
                // is a ConcurrenceArea member, so the cast of item.Value holds. For example, if
                // the items had values 1, 2 and 4 and the stored combination were 5, the items
                // with 1 and 4 would be checked and 2 unchecked.
                foreach (CheckedListBoxItem item in this.cceConcurrenceArea.Properties.Items)
                {
                    // An item is checked only when every bit of its own value is set in the stored
                    // combination. When the stored value is None, the loop is skipped and the
                    // items keep whatever check state they already have.
                    item.CheckState = configuration.ConcurrenceArea.HasFlag((ConcurrenceArea)item.Value)
                        ? CheckState.Checked 
                        : CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Determines whether the settings can be saved.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the settings can be saved; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanSave()
        {
            // The flag lets each check mark its own field before a single result is returned. The
            // time zone check is the only one that can set it to false.
            bool canSubmit = true;

            // An index of -1 means no time zone is chosen. The field is required, so saving is
            // refused and an error icon is shown next to the editor.
            if (this.ccbeTimeZone.SelectedIndex == -1)
            {
                this.SetFieldError(this.ccbeTimeZone, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                canSubmit = false;
            }

            return canSubmit;
        }

        /// <summary>
        /// Creates the settings entity from the UI controls.
        /// </summary>
        /// <returns></returns>
        protected override object CreateEntity()
        {
            // A fresh object is built on every call. Any GeneralSetting property that is not
            // assigned below keeps the default a new instance has, not the value loaded in
            // ResetState.
            GeneralSetting configuration =
                new GeneralSetting
                {
                    CreateAutomaticOrderDocuments = this.ceCreateAutomaticOrderDocuments.Checked,
                    AutocompleteOrderingPhysicianNewOrder = this.ceAutocompleteOrderingPhysicianNewOrder.Checked,
                    AllowWebAccessForAutomaticDocuments = this.ceAllowWebAccessForAutomaticDocuments.Checked,
                    ShowLabelPrinterForNewOrder = this.ceShowLabelPrinterForNewOrder.Checked,
                    AutocompleteOrderingPhysicianNewRequisition = this.ceAutocompleteOrderingPhysicianNewRequisition.Checked,
                    ShowLabelPrinterForNewRequisition = this.ceShowLabelPrinterForNewRequisition.Checked,
                    EnabledAutomaticExportableDocumentHL7RefLab = this.ceEnabledAutomaticExportableDocumentHL7RefLab.Checked,
                    KeepOpenAfterConvertingRequisition = this.ceKeepOpenAfterConvertingRequisition.Checked
                };

            // Timezone is only assigned when a zone is selected, and CanSave already rejects the
            // empty case. A non-string edit value is stored as an empty string rather than null.
            if (this.ccbeTimeZone.SelectedIndex != -1)
            {
                configuration.Timezone = this.ccbeTimeZone.EditValue as string ?? string.Empty;
            }

            // A null edit value means no area was picked and is stored as None, the same as an
            // empty list.
            if (this.cceConcurrenceArea.EditValue != null)
            {
                // Each list element is the value of one checked item, and Cast turns it back into
                // a ConcurrenceArea. The query is lazy, so Any and Aggregate each enumerate the
                // list again.
                var areas = ((System.Collections.Generic.List<object>)this.cceConcurrenceArea.EditValue).Cast<ConcurrenceArea>();
                // Aggregate throws on an empty sequence, so Any() guards it and an empty selection
                // maps to None. The checked values are combined with OR, so items with values 1
                // and 4 are stored as 5.
                configuration.ConcurrenceArea = areas.Any() ? areas.Aggregate((current, next) => current | next) : ConcurrenceArea.None;
            }
            else
            {
                configuration.ConcurrenceArea = ConcurrenceArea.None;
            }

            // The result is returned as object to match the base override. It holds the current
            // state of every control on the form, not only the fields that changed.
            return configuration;
        }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        protected override void InitializeData()
        {
            // The two fills do not depend on each other, so their order can be swapped. Both must
            // run before ResetState.
            this.InitializeTimeZones();
            this.InitializeConcurrenceAreas();
        }
        #endregion Override Methods

        /// <summary>
        /// Initializes the concurrence area editor.
        /// </summary>
        private void InitializeConcurrenceAreas()
        {
            // Text in the editor is forced to upper case, the same casing as the time zone editor.
            this.cceConcurrenceArea.Properties.CharacterCasing = CharacterCasing.Upper;
            // The edit value must stay a list, because CreateEntity casts EditValue to
            // List<object>. Any other value type would make that cast throw on save.
            this.cceConcurrenceArea.Properties.EditValueType = EditValueTypeCollection.List;
            // None is excluded because HasFlag with a zero value is always true, so a None item
            // would always show as checked. All is excluded as well, so the list holds only the
            // individual areas and each checked item stands for one of them.
            foreach (var item in Enumerable.Cast<ConcurrenceArea>(System.Enum.GetValues(typeof(ConcurrenceArea))).Where(x => x != ConcurrenceArea.All && x != ConcurrenceArea.None))
            {
                // Each item's value is the enum member itself and its caption comes from
                // ValueToString(true). Because the value is the member, ResetState and
                // CreateEntity can both cast an item value back to ConcurrenceArea.
                this.cceConcurrenceArea.Properties.Items.Add(new CheckedListBoxItem(item, item.ValueToString(true)));
            }
        }

        /// <summary>
        /// Initializes the time zone editor.
        /// </summary>
        private void InitializeTimeZones()
        {
            // Text typed into the editor is forced to upper case.
            this.ccbeTimeZone.Properties.CharacterCasing = CharacterCasing.Upper;
            // The list shows the display names of the zones in the dictionary, in the dictionary's
            // enumeration order.
            this.ccbeTimeZone.Properties.Items.AddRange(this.dictionary.Values.Select(c => c.DisplayName).ToList());
        }

        /// <summary>
        /// Raises the <see cref="E:Shown" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnShown(System.EventArgs e)
        {
            // The base handler runs first, so the size read below is taken only after that handler
            // has finished.
            base.OnShown(e);
            // The size is fixed in OnShown rather than in the constructor, so the locked size is
            // the one the form has once it is laid out and displayed. This stops users from
            // resizing the window.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private GroupControl gcTimeZone;
        private LabeledStatusBox lsbTimeZone;
        private GroupControl gcRequisition;
        private CheckEdit ceShowLabelPrinterForNewRequisition;
        private GroupControl gcOrder;
        private CheckEdit ceHiddenOption;
        private CheckEdit ceAllowWebAccessForAutomaticDocuments;
        private CheckEdit ceShowLabelPrinterForNewOrder;
        private CheckEdit ceCreateAutomaticOrderDocuments;
        private CheckEdit ceEnabledAutomaticExportableDocumentHL7RefLab;
        private GroupControl gcConcurrenceArea;
        private CheckEdit ceAutocompleteOrderingPhysicianNewOrder;
        private CheckEdit ceAutocompleteOrderingPhysicianNewRequisition;
        /// <summary>
        /// Holds the time zone choice. A SelectedIndex of -1 means no zone is chosen, and
        /// ResetState, CanSave and CreateEntity all use that meaning.
        /// </summary>
        private ComboBoxEdit ccbeTimeZone;
        /// <summary>
        /// Its EditValue is a list of the ConcurrenceArea values of the checked items, or null when
        /// nothing has been picked. CreateEntity handles both of those cases.
        /// </summary>
        private CheckedComboBoxEdit cceConcurrenceArea;
        private CheckEdit ceKeepOpenAfterConvertingRequisition;

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettingsForm));
            this.gcConcurrenceArea = new GroupControl();
            this.cceConcurrenceArea = new CheckedComboBoxEdit();
            this.gcRequisition = new GroupControl();
            this.ceAutocompleteOrderingPhysicianNewRequisition = new CheckEdit();
            this.ceShowLabelPrinterForNewRequisition = new CheckEdit();
            this.gcTimeZone = new GroupControl();
            this.ccbeTimeZone = new ComboBoxEdit();
            this.lsbTimeZone = new LabeledStatusBox();
            this.gcOrder = new GroupControl();
            this.ceAutocompleteOrderingPhysicianNewOrder = new CheckEdit();
            this.ceEnabledAutomaticExportableDocumentHL7RefLab = new CheckEdit();
            this.ceHiddenOption = new CheckEdit();
            this.ceAllowWebAccessForAutomaticDocuments = new CheckEdit();
            this.ceShowLabelPrinterForNewOrder = new CheckEdit();
            this.ceCreateAutomaticOrderDocuments = new CheckEdit();
            this.ceKeepOpenAfterConvertingRequisition = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)this.mainPanel).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gcConcurrenceArea).BeginInit();
            this.gcConcurrenceArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.cceConcurrenceArea.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gcRequisition).BeginInit();
            this.gcRequisition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ceAutocompleteOrderingPhysicianNewRequisition.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ceShowLabelPrinterForNewRequisition.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gcTimeZone).BeginInit();
            this.gcTimeZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ccbeTimeZone.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gcOrder).BeginInit();
            this.gcOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ceAutocompleteOrderingPhysicianNewOrder.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ceEnabledAutomaticExportableDocumentHL7RefLab.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ceHiddenOption.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ceAllowWebAccessForAutomaticDocuments.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ceShowLabelPrinterForNewOrder.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ceCreateAutomaticOrderDocuments.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ceKeepOpenAfterConvertingRequisition.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.gcConcurrenceArea);
            this.mainPanel.Controls.Add(this.gcRequisition);
            this.mainPanel.Controls.Add(this.gcTimeZone);
            this.mainPanel.Controls.Add(this.gcOrder);
            this.mainPanel.Size = new System.Drawing.Size(566, 530);
            this.mainPanel.Controls.SetChildIndex(this.gcOrder, 0);
            this.mainPanel.Controls.SetChildIndex(this.gcTimeZone, 0);
            this.mainPanel.Controls.SetChildIndex(this.gcRequisition, 0);
            this.mainPanel.Controls.SetChildIndex(this.gcConcurrenceArea, 0);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(566, 4);
            // 
            // gcConcurrenceArea
            // 
            this.gcConcurrenceArea.Controls.Add(this.cceConcurrenceArea);
            this.gcConcurrenceArea.Location = new System.Drawing.Point(0, 424);
            this.gcConcurrenceArea.Margin = new Padding(5, 2, 2, 2);
            this.gcConcurrenceArea.Name = ResourceStrings.GetString2(198088);
            this.gcConcurrenceArea.Padding = new Padding(5, 2, 2, 2);
            this.gcConcurrenceArea.Size = new System.Drawing.Size(557, 67);
            this.gcConcurrenceArea.TabIndex = 11;
            this.gcConcurrenceArea.Text = ResourceStrings.GetString2(198115);
            // 
            // cceConcurrenceArea
            // 
            this.cceConcurrenceArea.Location = new System.Drawing.Point(30, 29);
            this.cceConcurrenceArea.Name = ResourceStrings.GetString2(198138);
            this.cceConcurrenceArea.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cceConcurrenceArea.Size = new System.Drawing.Size(315, 20);
            toolTipTitleItem1.Text = ResourceStrings.GetString2(198177);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = ResourceStrings.GetString2(198246);
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.cceConcurrenceArea.SuperTip = superToolTip1;
            this.cceConcurrenceArea.TabIndex = 0;
            // 
            // gcRequisition
            // 
            this.gcRequisition.Controls.Add(this.ceAutocompleteOrderingPhysicianNewRequisition);
            this.gcRequisition.Controls.Add(this.ceShowLabelPrinterForNewRequisition);
            this.gcRequisition.Location = new System.Drawing.Point(0, 329);
            this.gcRequisition.Margin = new Padding(5, 2, 2, 2);
            this.gcRequisition.Name = ResourceStrings.GetString2(198480);
            this.gcRequisition.Padding = new Padding(5, 2, 2, 2);
            this.gcRequisition.Size = new System.Drawing.Size(557, 91);
            this.gcRequisition.TabIndex = 10;
            this.gcRequisition.Text = ResourceStrings.GetString2(58442);
            // 
            // ceAutocompleteOrderingPhysicianNewRequisition
            // 
            this.ceAutocompleteOrderingPhysicianNewRequisition.Location = new System.Drawing.Point(30, 63);
            this.ceAutocompleteOrderingPhysicianNewRequisition.Name = ResourceStrings.GetString2(198507);
            this.ceAutocompleteOrderingPhysicianNewRequisition.Properties.Caption = ResourceStrings.GetString2(198590);
            this.ceAutocompleteOrderingPhysicianNewRequisition.Size = new System.Drawing.Size(299, 19);
            this.ceAutocompleteOrderingPhysicianNewRequisition.TabIndex = 14;
            // 
            // ceShowLabelPrinterForNewRequisition
            // 
            this.ceShowLabelPrinterForNewRequisition.Location = new System.Drawing.Point(30, 29);
            this.ceShowLabelPrinterForNewRequisition.Name = ResourceStrings.GetString2(198699);
            this.ceShowLabelPrinterForNewRequisition.Properties.Caption = ResourceStrings.GetString2(198746);
            this.ceShowLabelPrinterForNewRequisition.Size = new System.Drawing.Size(256, 19);
            this.ceShowLabelPrinterForNewRequisition.TabIndex = 5;
            // 
            // gcTimeZone
            // 
            this.gcTimeZone.Controls.Add(this.ccbeTimeZone);
            this.gcTimeZone.Controls.Add(this.lsbTimeZone);
            this.gcTimeZone.Location = new System.Drawing.Point(0, 7);
            this.gcTimeZone.Margin = new Padding(5, 2, 2, 2);
            this.gcTimeZone.Name = ResourceStrings.GetString2(198839);
            this.gcTimeZone.Padding = new Padding(5, 2, 2, 2);
            this.gcTimeZone.Size = new System.Drawing.Size(557, 67);
            this.gcTimeZone.TabIndex = 11;
            this.gcTimeZone.Text = ResourceStrings.GetString2(198866);
            // 
            // ccbeTimeZone
            // 
            this.ccbeTimeZone.Location = new System.Drawing.Point(96, 30);
            this.ccbeTimeZone.Name = ResourceStrings.GetString2(198893);
            this.ccbeTimeZone.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.ccbeTimeZone.Size = new System.Drawing.Size(249, 20);
            this.ccbeTimeZone.TabIndex = 3;
            // 
            // lsbTimeZone
            // 
            this.lsbTimeZone.AutoSize = true;
            this.lsbTimeZone.LabelText = ResourceStrings.GetString2(198920);
            this.lsbTimeZone.Location = new System.Drawing.Point(13, 30);
            this.lsbTimeZone.Name = ResourceStrings.GetString2(105493);
            this.lsbTimeZone.BadgeVisible = true;
            this.lsbTimeZone.ShowLabelToolTips = true;
            this.lsbTimeZone.Size = new System.Drawing.Size(76, 21);
            this.lsbTimeZone.TabIndex = 2;
            this.lsbTimeZone.TabStop = false;
            this.lsbTimeZone.Tag = ResourceStrings.GetString2(105522);
            this.lsbTimeZone.LabelToolTip = "";
            this.lsbTimeZone.LabelUseMnemonic = false;
            // 
            // gcOrder
            // 
            this.gcOrder.Controls.Add(this.ceKeepOpenAfterConvertingRequisition);
            this.gcOrder.Controls.Add(this.ceAutocompleteOrderingPhysicianNewOrder);
            this.gcOrder.Controls.Add(this.ceEnabledAutomaticExportableDocumentHL7RefLab);
            this.gcOrder.Controls.Add(this.ceHiddenOption);
            this.gcOrder.Controls.Add(this.ceAllowWebAccessForAutomaticDocuments);
            this.gcOrder.Controls.Add(this.ceShowLabelPrinterForNewOrder);
            this.gcOrder.Controls.Add(this.ceCreateAutomaticOrderDocuments);
            this.gcOrder.Location = new System.Drawing.Point(0, 79);
            this.gcOrder.Margin = new Padding(5, 2, 2, 2);
            this.gcOrder.Name = ResourceStrings.GetString2(198937);
            this.gcOrder.Padding = new Padding(5, 2, 2, 2);
            this.gcOrder.Size = new System.Drawing.Size(557, 246);
            this.gcOrder.TabIndex = 9;
            this.gcOrder.Text = ResourceStrings.GetString2(17015);
            // 
            // ceAutocompleteOrderingPhysicianNewOrder
            // 
            this.ceAutocompleteOrderingPhysicianNewOrder.Location = new System.Drawing.Point(30, 176);
            this.ceAutocompleteOrderingPhysicianNewOrder.Name = ResourceStrings.GetString2(198964);
            this.ceAutocompleteOrderingPhysicianNewOrder.Properties.Caption = ResourceStrings.GetString2(198590);
            this.ceAutocompleteOrderingPhysicianNewOrder.Size = new System.Drawing.Size(299, 19);
            this.ceAutocompleteOrderingPhysicianNewOrder.TabIndex = 13;
            // 
            // ceEnabledAutomaticExportableDocumentHL7RefLab
            // 
            this.ceEnabledAutomaticExportableDocumentHL7RefLab.Location = new System.Drawing.Point(30, 68);
            this.ceEnabledAutomaticExportableDocumentHL7RefLab.Name = ResourceStrings.GetString2(199035);
            this.ceEnabledAutomaticExportableDocumentHL7RefLab.Properties.Caption = ResourceStrings.GetString2(199072);
            this.ceEnabledAutomaticExportableDocumentHL7RefLab.Size = new System.Drawing.Size(258, 19);
            this.ceEnabledAutomaticExportableDocumentHL7RefLab.TabIndex = 12;
            // 
            // ceHiddenOption
            // 
            this.ceHiddenOption.Enabled = false;
            this.ceHiddenOption.Location = new System.Drawing.Point(30, 67);
            this.ceHiddenOption.Name = ResourceStrings.GetString2(199137);
            this.ceHiddenOption.Properties.Caption = ResourceStrings.GetString2(199180);
            this.ceHiddenOption.Size = new System.Drawing.Size(299, 19);
            this.ceHiddenOption.TabIndex = 11;
            this.ceHiddenOption.Visible = false;
            // 
            // ceAllowWebAccessForAutomaticDocuments
            // 
            this.ceAllowWebAccessForAutomaticDocuments.Location = new System.Drawing.Point(30, 104);
            this.ceAllowWebAccessForAutomaticDocuments.Name = ResourceStrings.GetString2(199283);
            this.ceAllowWebAccessForAutomaticDocuments.Properties.Caption = ResourceStrings.GetString2(199340);
            this.ceAllowWebAccessForAutomaticDocuments.Size = new System.Drawing.Size(119, 19);
            this.ceAllowWebAccessForAutomaticDocuments.TabIndex = 10;
            // 
            // ceShowLabelPrinterForNewOrder
            // 
            this.ceShowLabelPrinterForNewOrder.Location = new System.Drawing.Point(30, 140);
            this.ceShowLabelPrinterForNewOrder.Name = ResourceStrings.GetString2(199373);
            this.ceShowLabelPrinterForNewOrder.Properties.Caption = ResourceStrings.GetString2(199408);
            this.ceShowLabelPrinterForNewOrder.Size = new System.Drawing.Size(228, 19);
            this.ceShowLabelPrinterForNewOrder.TabIndex = 8;
            // 
            // ceCreateAutomaticOrderDocuments
            // 
            this.ceCreateAutomaticOrderDocuments.Location = new System.Drawing.Point(30, 31);
            this.ceCreateAutomaticOrderDocuments.Name = ResourceStrings.GetString2(199489);
            this.ceCreateAutomaticOrderDocuments.Properties.Caption = ResourceStrings.GetString2(199540);
            this.ceCreateAutomaticOrderDocuments.Size = new System.Drawing.Size(169, 19);
            this.ceCreateAutomaticOrderDocuments.TabIndex = 9;
            // 
            // ceKeepOpenAfterConvertingRequisition
            // 
            this.ceKeepOpenAfterConvertingRequisition.Location = new System.Drawing.Point(30, 211);
            this.ceKeepOpenAfterConvertingRequisition.Name = ResourceStrings.GetString2(199591);
            this.ceKeepOpenAfterConvertingRequisition.Properties.Caption = ResourceStrings.GetString2(199678);
            this.ceKeepOpenAfterConvertingRequisition.Size = new System.Drawing.Size(258, 19);
            this.ceKeepOpenAfterConvertingRequisition.TabIndex = 14;
            // 
            // GeneralSettingsForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 534);
            this.IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString2(199773));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(199844);
            this.Text = ResourceStrings.GetString2(130246);
            ((System.ComponentModel.ISupportInitialize)this.mainPanel).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gcConcurrenceArea).EndInit();
            this.gcConcurrenceArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.cceConcurrenceArea.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gcRequisition).EndInit();
            this.gcRequisition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ceAutocompleteOrderingPhysicianNewRequisition.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ceShowLabelPrinterForNewRequisition.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gcTimeZone).EndInit();
            this.gcTimeZone.ResumeLayout(false);
            this.gcTimeZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.ccbeTimeZone.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gcOrder).EndInit();
            this.gcOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ceAutocompleteOrderingPhysicianNewOrder.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ceEnabledAutomaticExportableDocumentHL7RefLab.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ceHiddenOption.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ceAllowWebAccessForAutomaticDocuments.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ceShowLabelPrinterForNewOrder.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ceCreateAutomaticOrderDocuments.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ceKeepOpenAfterConvertingRequisition.Properties).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
