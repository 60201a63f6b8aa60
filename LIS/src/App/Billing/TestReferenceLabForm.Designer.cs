using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace App.Billing
{
    internal partial class TestReferenceLabForm : ScannerForm
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestReferenceLabForm));
            specimenHandleLabel = new LabeledStatusBox();
            specimenStorageLabel = new LabeledStatusBox();
            containerLabel = new LabeledStatusBox();
            collectionLabel = new LabeledStatusBox();
            transportLabel = new LabeledStatusBox();
            patientLabel = new LabeledStatusBox();
            billingLabel = new LabeledStatusBox();
            clinicalLabel = new LabeledStatusBox();
            requiredAmountEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            orderTestCodeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            containerEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            collectionEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            requisitionTypeCodeCombo = new ComboBoxEdit();
            requisitionDescriptionCombo = new ComboBoxEdit();
            billingTypeCombo = new ComboBoxEdit();
            remarksEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            notesLabel = new LabeledStatusBox();
            instructionsLabel = new LabeledStatusBox();
            orderLoincCode = new SearchLookUpControl();
            billingGroup = new GroupControl();
            isStatButton = new CheckEdit();
            isFastingCheck = new CheckEdit();
            isPrepaidCheck = new CheckEdit();
            isRecurringCheck = new CheckEdit();
            specimenGroup = new GroupControl();
            locationLookup = new MultiSelectLookUp();
            alternateSpecimens = new MultiSelectLookUp();
            specimenGroupItems = new SearchLookUpControl();
            orderGroup = new GroupControl();
            cptCodeLookup = new MultiSelectLookUp();
            location = new SearchLookUpControl();
            unitLabelText = new LabeledStatusBox();
            unitLabel = new LabeledStatusBox();
            resultMaskCombo = new ComboBoxEdit();
            quantityGroup = new SearchLookUpControl();
            quantityLabel = new LabeledStatusBox();
            quantityEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            priorityLabel = new LabeledStatusBox();
            durationLabel = new LabeledStatusBox();
            durationEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            frequencyLabel = new LabeledStatusBox();
            frequencyEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            saveButton = new SimpleButton();
            cancelButton = new SimpleButton();
            commentsEdit = new CommentButton();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)requiredAmountEdit.Properties).BeginInit();
            ((ISupportInitialize)orderTestCodeEdit.Properties).BeginInit();
            ((ISupportInitialize)containerEdit.Properties).BeginInit();
            ((ISupportInitialize)collectionEdit.Properties).BeginInit();
            ((ISupportInitialize)requisitionTypeCodeCombo.Properties).BeginInit();
            ((ISupportInitialize)requisitionDescriptionCombo.Properties).BeginInit();
            ((ISupportInitialize)billingTypeCombo.Properties).BeginInit();
            ((ISupportInitialize)remarksEdit.Properties).BeginInit();
            ((ISupportInitialize)billingGroup).BeginInit();
            billingGroup.SuspendLayout();
            ((ISupportInitialize)isStatButton.Properties).BeginInit();
            ((ISupportInitialize)isFastingCheck.Properties).BeginInit();
            ((ISupportInitialize)isPrepaidCheck.Properties).BeginInit();
            ((ISupportInitialize)isRecurringCheck.Properties).BeginInit();
            ((ISupportInitialize)specimenGroup).BeginInit();
            specimenGroup.SuspendLayout();
            ((ISupportInitialize)orderGroup).BeginInit();
            orderGroup.SuspendLayout();
            ((ISupportInitialize)resultMaskCombo.Properties).BeginInit();
            ((ISupportInitialize)quantityEdit.Properties).BeginInit();
            ((ISupportInitialize)durationEdit.Properties).BeginInit();
            ((ISupportInitialize)frequencyEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(1101, 4);
            // 
            // specimenHandleLabel
            // 
            specimenHandleLabel.LabelText = ResourceStrings.GetString2(172419);
            specimenHandleLabel.Location = new Point(5, 29);
            specimenHandleLabel.Name = ResourceStrings.GetString2(158997);
            specimenHandleLabel.BadgeVisible = true;
            specimenHandleLabel.ShowLabelToolTips = true;
            specimenHandleLabel.Size = new Size(78, 26);
            specimenHandleLabel.TabIndex = 1;
            specimenHandleLabel.TabStop = false;
            specimenHandleLabel.LabelToolTip = "";
            specimenHandleLabel.LabelUseMnemonic = false;
            // 
            // specimenStorageLabel
            // 
            specimenStorageLabel.LabelText = ResourceStrings.GetString2(6776);
            specimenStorageLabel.Location = new Point(5, 61);
            specimenStorageLabel.Name = ResourceStrings.GetString2(158894);
            specimenStorageLabel.BadgeVisible = true;
            specimenStorageLabel.ShowLabelToolTips = true;
            specimenStorageLabel.Size = new Size(78, 26);
            specimenStorageLabel.TabIndex = 2;
            specimenStorageLabel.TabStop = false;
            specimenStorageLabel.LabelToolTip = "";
            specimenStorageLabel.LabelUseMnemonic = false;
            // 
            // containerLabel
            // 
            containerLabel.LabelText = ResourceStrings.GetString2(251262);
            containerLabel.Location = new Point(5, 93);
            containerLabel.Name = ResourceStrings.GetString2(180448);
            containerLabel.BadgeVisible = true;
            containerLabel.ShowLabelToolTips = true;
            containerLabel.Size = new Size(80, 26);
            containerLabel.TabIndex = 3;
            containerLabel.TabStop = false;
            containerLabel.LabelToolTip = "";
            containerLabel.LabelUseMnemonic = false;
            // 
            // collectionLabel
            // 
            collectionLabel.LabelText = ResourceStrings.GetString2(294726);
            collectionLabel.Location = new Point(5, 125);
            collectionLabel.Name = ResourceStrings.GetString2(201848);
            collectionLabel.BadgeVisible = true;
            collectionLabel.ShowLabelToolTips = true;
            collectionLabel.Size = new Size(78, 26);
            collectionLabel.TabIndex = 4;
            collectionLabel.TabStop = false;
            collectionLabel.LabelToolTip = "";
            collectionLabel.LabelUseMnemonic = false;
            // 
            // transportLabel
            // 
            transportLabel.LabelText = ResourceStrings.GetString2(294745);
            transportLabel.Location = new Point(5, 157);
            transportLabel.Name = ResourceStrings.GetString2(282109);
            transportLabel.BadgeVisible = true;
            transportLabel.ShowLabelToolTips = true;
            transportLabel.Size = new Size(108, 26);
            transportLabel.TabIndex = 5;
            transportLabel.TabStop = false;
            transportLabel.LabelToolTip = "";
            transportLabel.LabelUseMnemonic = false;
            // 
            // patientLabel
            // 
            patientLabel.LabelText = ResourceStrings.GetString2(294778);
            patientLabel.Location = new Point(5, 189);
            patientLabel.Name = ResourceStrings.GetString2(159183);
            patientLabel.BadgeVisible = true;
            patientLabel.ShowLabelToolTips = true;
            patientLabel.Size = new Size(92, 26);
            patientLabel.TabIndex = 6;
            patientLabel.TabStop = false;
            patientLabel.LabelToolTip = "";
            patientLabel.LabelUseMnemonic = false;
            // 
            // billingLabel
            // 
            billingLabel.LabelText = ResourceStrings.GetString2(294809);
            billingLabel.Location = new Point(5, 221);
            billingLabel.Name = ResourceStrings.GetString2(205202);
            billingLabel.BadgeVisible = true;
            billingLabel.ShowLabelToolTips = true;
            billingLabel.Size = new Size(68, 26);
            billingLabel.TabIndex = 7;
            billingLabel.TabStop = false;
            billingLabel.LabelToolTip = "";
            billingLabel.LabelUseMnemonic = false;
            // 
            // clinicalLabel
            // 
            clinicalLabel.LabelText = ResourceStrings.GetString2(170995);
            clinicalLabel.Location = new Point(5, 253);
            clinicalLabel.Name = ResourceStrings.GetString2(205308);
            clinicalLabel.BadgeVisible = true;
            clinicalLabel.ShowLabelToolTips = true;
            clinicalLabel.Size = new Size(61, 26);
            clinicalLabel.TabIndex = 8;
            clinicalLabel.TabStop = false;
            clinicalLabel.LabelToolTip = "";
            clinicalLabel.LabelUseMnemonic = false;
            // 
            // requiredAmountEdit
            // 
            requiredAmountEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            requiredAmountEdit.Location = new Point(120, 250);
            requiredAmountEdit.Name = ResourceStrings.GetString2(294826);
            requiredAmountEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            requiredAmountEdit.SaveLiteral = true;
            requiredAmountEdit.Size = new Size(220, 20);
            requiredAmountEdit.TabIndex = 7;
            // 
            // orderTestCodeEdit
            // 
            orderTestCodeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            orderTestCodeEdit.Location = new Point(120, 26);
            orderTestCodeEdit.Name = ResourceStrings.GetString2(294845);
            orderTestCodeEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            orderTestCodeEdit.SaveLiteral = true;
            orderTestCodeEdit.Size = new Size(220, 20);
            orderTestCodeEdit.TabIndex = 0;
            // 
            // containerEdit
            // 
            containerEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            containerEdit.Location = new Point(120, 58);
            containerEdit.Name = ResourceStrings.GetString2(294868);
            containerEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            containerEdit.SaveLiteral = true;
            containerEdit.Size = new Size(220, 20);
            containerEdit.TabIndex = 1;
            // 
            // collectionEdit
            // 
            collectionEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            collectionEdit.Location = new Point(120, 90);
            collectionEdit.Name = ResourceStrings.GetString2(251224);
            collectionEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            collectionEdit.SaveLiteral = true;
            collectionEdit.Size = new Size(220, 20);
            collectionEdit.TabIndex = 2;
            // 
            // requisitionTypeCodeCombo
            // 
            requisitionTypeCodeCombo.Location = new Point(120, 122);
            requisitionTypeCodeCombo.Name = ResourceStrings.GetString2(294891);
            requisitionTypeCodeCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            requisitionTypeCodeCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            requisitionTypeCodeCombo.Size = new Size(220, 20);
            requisitionTypeCodeCombo.TabIndex = 3;
            requisitionTypeCodeCombo.SelectedValueChanged += new System.EventHandler(OnTypeCodeChanged);
            // 
            // requisitionDescriptionCombo
            // 
            requisitionDescriptionCombo.Location = new Point(120, 154);
            requisitionDescriptionCombo.Name = ResourceStrings.GetString2(294914);
            requisitionDescriptionCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            requisitionDescriptionCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            requisitionDescriptionCombo.Size = new Size(220, 20);
            requisitionDescriptionCombo.TabIndex = 4;
            requisitionDescriptionCombo.SelectedValueChanged += new System.EventHandler(OnTypeDescriptionChanged);
            // 
            // billingTypeCombo
            // 
            billingTypeCombo.Location = new Point(120, 186);
            billingTypeCombo.Name = ResourceStrings.GetString2(294951);
            billingTypeCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            billingTypeCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            billingTypeCombo.Size = new Size(220, 20);
            billingTypeCombo.TabIndex = 5;
            // 
            // remarksEdit
            // 
            remarksEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            remarksEdit.Location = new Point(120, 282);
            remarksEdit.Name = ResourceStrings.GetString2(294984);
            remarksEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            remarksEdit.SaveLiteral = true;
            remarksEdit.Size = new Size(220, 20);
            remarksEdit.TabIndex = 8;
            // 
            // notesLabel
            // 
            notesLabel.LabelText = ResourceStrings.GetString2(288268);
            notesLabel.Location = new Point(5, 285);
            notesLabel.Name = ResourceStrings.GetString2(295007);
            notesLabel.BadgeVisible = false;
            notesLabel.ShowLabelToolTips = true;
            notesLabel.Size = new Size(68, 26);
            notesLabel.TabIndex = 17;
            notesLabel.TabStop = false;
            notesLabel.LabelToolTip = "";
            notesLabel.LabelUseMnemonic = false;
            // 
            // instructionsLabel
            // 
            instructionsLabel.LabelText = ResourceStrings.GetString2(290006);
            instructionsLabel.Location = new Point(5, 319);
            instructionsLabel.Name = ResourceStrings.GetString2(205368);
            instructionsLabel.BadgeVisible = false;
            instructionsLabel.ShowLabelToolTips = true;
            instructionsLabel.Size = new Size(92, 26);
            instructionsLabel.TabIndex = 19;
            instructionsLabel.TabStop = false;
            instructionsLabel.LabelToolTip = "";
            instructionsLabel.LabelUseMnemonic = false;
            // 
            // orderLoincCode
            // 
            orderLoincCode.DesignTimeElementType = null;
            orderLoincCode.SelectedId = null;
            orderLoincCode.IgnoredOnSearch = false;
            orderLoincCode.Location = new Point(120, 317);
            orderLoincCode.MaximumSize = new Size(1000, 22);
            orderLoincCode.MinimumSize = new Size(100, 22);
            orderLoincCode.Name = ResourceStrings.GetString2(295050);
            orderLoincCode.Size = new Size(220, 22);
            orderLoincCode.TabIndex = 9;
            orderLoincCode.ToolTipText = "";
            // 
            // billingGroup
            // 
            billingGroup.Controls.Add(isStatButton);
            billingGroup.Controls.Add(isFastingCheck);
            billingGroup.Controls.Add(isPrepaidCheck);
            billingGroup.Controls.Add(isRecurringCheck);
            billingGroup.Location = new Point(5, 351);
            billingGroup.Name = ResourceStrings.GetString2(295083);
            billingGroup.Size = new Size(335, 51);
            billingGroup.TabIndex = 10;
            billingGroup.Text = ResourceStrings.GetString2(295114);
            // 
            // isStatButton
            // 
            isStatButton.Location = new Point(280, 26);
            isStatButton.Name = ResourceStrings.GetString2(295191);
            isStatButton.Properties.Caption = ResourceStrings.GetString2(295210);
            isStatButton.Size = new Size(75, 19);
            isStatButton.TabIndex = 3;
            // 
            // isFastingCheck
            // 
            isFastingCheck.Location = new Point(168, 26);
            isFastingCheck.Name = ResourceStrings.GetString2(295219);
            isFastingCheck.Properties.Caption = ResourceStrings.GetString2(295240);
            isFastingCheck.Size = new Size(90, 19);
            isFastingCheck.TabIndex = 2;
            // 
            // isPrepaidCheck
            // 
            isPrepaidCheck.Location = new Point(87, 26);
            isPrepaidCheck.Name = ResourceStrings.GetString2(295265);
            isPrepaidCheck.Properties.Caption = ResourceStrings.GetString2(295284);
            isPrepaidCheck.Size = new Size(75, 19);
            isPrepaidCheck.TabIndex = 1;
            // 
            // isRecurringCheck
            // 
            isRecurringCheck.Location = new Point(6, 26);
            isRecurringCheck.Name = ResourceStrings.GetString2(295293);
            isRecurringCheck.Properties.Caption = ResourceStrings.GetString2(295318);
            isRecurringCheck.Size = new Size(75, 19);
            isRecurringCheck.TabIndex = 0;
            // 
            // specimenGroup
            // 
            specimenGroup.Controls.Add(locationLookup);
            specimenGroup.Controls.Add(alternateSpecimens);
            specimenGroup.Controls.Add(specimenGroupItems);
            specimenGroup.Controls.Add(specimenHandleLabel);
            specimenGroup.Controls.Add(billingGroup);
            specimenGroup.Controls.Add(specimenStorageLabel);
            specimenGroup.Controls.Add(orderLoincCode);
            specimenGroup.Controls.Add(containerLabel);
            specimenGroup.Controls.Add(instructionsLabel);
            specimenGroup.Controls.Add(collectionLabel);
            specimenGroup.Controls.Add(remarksEdit);
            specimenGroup.Controls.Add(transportLabel);
            specimenGroup.Controls.Add(notesLabel);
            specimenGroup.Controls.Add(patientLabel);
            specimenGroup.Controls.Add(billingLabel);
            specimenGroup.Controls.Add(billingTypeCombo);
            specimenGroup.Controls.Add(clinicalLabel);
            specimenGroup.Controls.Add(requisitionDescriptionCombo);
            specimenGroup.Controls.Add(requiredAmountEdit);
            specimenGroup.Controls.Add(requisitionTypeCodeCombo);
            specimenGroup.Controls.Add(orderTestCodeEdit);
            specimenGroup.Controls.Add(collectionEdit);
            specimenGroup.Controls.Add(containerEdit);
            specimenGroup.Location = new Point(12, 39);
            specimenGroup.Name = ResourceStrings.GetString2(295333);
            specimenGroup.Size = new Size(707, 411);
            specimenGroup.TabIndex = 0;
            specimenGroup.Text = ResourceStrings.GetString2(295376);
            // 
            // locationLookup
            // 
            locationLookup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            locationLookup.Caption = ResourceStrings.GetString2(17838);
            locationLookup.DesignTimeElementType = null;
            locationLookup.Location = new Point(363, 221);
            locationLookup.Name = ResourceStrings.GetString2(295411);
            locationLookup.RequiredVisible = true;
            locationLookup.Size = new Size(335, 180);
            locationLookup.TabIndex = 12;
            // 
            // alternateSpecimens
            // 
            alternateSpecimens.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            alternateSpecimens.Caption = ResourceStrings.GetString2(295444);
            alternateSpecimens.DesignTimeElementType = null;
            alternateSpecimens.Location = new Point(363, 26);
            alternateSpecimens.Name = ResourceStrings.GetString2(295483);
            alternateSpecimens.RequiredVisible = true;
            alternateSpecimens.Size = new Size(335, 180);
            alternateSpecimens.TabIndex = 11;
            // 
            // specimenGroupItems
            // 
            specimenGroupItems.DesignTimeElementType = null;
            specimenGroupItems.SelectedId = null;
            specimenGroupItems.IgnoredOnSearch = false;
            specimenGroupItems.Location = new Point(120, 218);
            specimenGroupItems.MaximumSize = new Size(1000, 22);
            specimenGroupItems.MinimumSize = new Size(100, 22);
            specimenGroupItems.Name = ResourceStrings.GetString2(295526);
            specimenGroupItems.Size = new Size(220, 22);
            specimenGroupItems.TabIndex = 6;
            specimenGroupItems.ToolTipText = "";
            // 
            // orderGroup
            // 
            orderGroup.Controls.Add(cptCodeLookup);
            orderGroup.Controls.Add(location);
            orderGroup.Controls.Add(unitLabelText);
            orderGroup.Controls.Add(unitLabel);
            orderGroup.Controls.Add(resultMaskCombo);
            orderGroup.Controls.Add(quantityGroup);
            orderGroup.Controls.Add(quantityLabel);
            orderGroup.Controls.Add(quantityEdit);
            orderGroup.Controls.Add(priorityLabel);
            orderGroup.Controls.Add(durationLabel);
            orderGroup.Controls.Add(durationEdit);
            orderGroup.Controls.Add(frequencyLabel);
            orderGroup.Controls.Add(frequencyEdit);
            orderGroup.Location = new Point(725, 39);
            orderGroup.Name = ResourceStrings.GetString2(295563);
            orderGroup.Size = new Size(367, 411);
            orderGroup.TabIndex = 1;
            orderGroup.Text = ResourceStrings.GetString2(6419);
            // 
            // cptCodeLookup
            // 
            cptCodeLookup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            cptCodeLookup.Caption = ResourceStrings.GetString2(17838);
            cptCodeLookup.DesignTimeElementType = null;
            cptCodeLookup.Location = new Point(11, 221);
            cptCodeLookup.Name = ResourceStrings.GetString2(295588);
            cptCodeLookup.RequiredVisible = true;
            cptCodeLookup.Size = new Size(335, 180);
            cptCodeLookup.TabIndex = 6;
            // 
            // location
            // 
            location.DesignTimeElementType = null;
            location.SelectedId = null;
            location.IgnoredOnSearch = false;
            location.Location = new Point(126, 184);
            location.MaximumSize = new Size(1000, 22);
            location.MinimumSize = new Size(100, 22);
            location.Name = ResourceStrings.GetString2(285935);
            location.Size = new Size(220, 22);
            location.TabIndex = 5;
            location.ToolTipText = "";
            location.Visible = false;
            // 
            // unitLabelText
            // 
            unitLabelText.LabelText = ResourceStrings.GetString2(285918);
            unitLabelText.Location = new Point(11, 186);
            unitLabelText.Name = ResourceStrings.GetString2(295623);
            unitLabelText.BadgeVisible = false;
            unitLabelText.ShowLabelToolTips = true;
            unitLabelText.Size = new Size(78, 26);
            unitLabelText.TabIndex = 34;
            unitLabelText.TabStop = false;
            unitLabelText.LabelToolTip = "";
            unitLabelText.LabelUseMnemonic = false;
            unitLabelText.Visible = false;
            // 
            // unitLabel
            // 
            unitLabel.LabelText = ResourceStrings.GetString2(295668);
            unitLabel.Location = new Point(11, 154);
            unitLabel.Name = ResourceStrings.GetString2(295691);
            unitLabel.BadgeVisible = false;
            unitLabel.ShowLabelToolTips = true;
            unitLabel.Size = new Size(78, 26);
            unitLabel.TabIndex = 33;
            unitLabel.TabStop = false;
            unitLabel.LabelToolTip = "";
            unitLabel.LabelUseMnemonic = false;
            // 
            // resultMaskCombo
            // 
            resultMaskCombo.Location = new Point(126, 154);
            resultMaskCombo.Name = ResourceStrings.GetString2(295736);
            resultMaskCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            resultMaskCombo.Properties.Items.AddRange(new object[] { ResourceStrings.GetString2(266463), ResourceStrings.GetString2(82410), ResourceStrings.GetString2(266474), ResourceStrings.GetString2(266481), ResourceStrings.GetString2(266490) });
            resultMaskCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            resultMaskCombo.Size = new Size(220, 20);
            resultMaskCombo.TabIndex = 4;
            // 
            // quantityGroup
            // 
            quantityGroup.DesignTimeElementType = null;
            quantityGroup.SelectedId = null;
            quantityGroup.IgnoredOnSearch = false;
            quantityGroup.Location = new Point(126, 120);
            quantityGroup.MaximumSize = new Size(1000, 22);
            quantityGroup.MinimumSize = new Size(100, 22);
            quantityGroup.Name = ResourceStrings.GetString2(295751);
            quantityGroup.Size = new Size(220, 22);
            quantityGroup.TabIndex = 3;
            quantityGroup.ToolTipText = "";
            // 
            // quantityLabel
            // 
            quantityLabel.LabelText = ResourceStrings.GetString2(290006);
            quantityLabel.Location = new Point(11, 122);
            quantityLabel.Name = ResourceStrings.GetString2(206670);
            quantityLabel.BadgeVisible = false;
            quantityLabel.ShowLabelToolTips = true;
            quantityLabel.Size = new Size(78, 26);
            quantityLabel.TabIndex = 26;
            quantityLabel.TabStop = false;
            quantityLabel.LabelToolTip = "";
            quantityLabel.LabelUseMnemonic = false;
            // 
            // quantityEdit
            // 
            quantityEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            quantityEdit.Location = new Point(126, 89);
            quantityEdit.Name = ResourceStrings.GetString2(238522);
            quantityEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            quantityEdit.SaveLiteral = true;
            quantityEdit.Size = new Size(220, 20);
            quantityEdit.TabIndex = 2;
            // 
            // priorityLabel
            // 
            priorityLabel.LabelText = ResourceStrings.GetString2(174029);
            priorityLabel.Location = new Point(11, 92);
            priorityLabel.Name = ResourceStrings.GetString2(206751);
            priorityLabel.BadgeVisible = true;
            priorityLabel.ShowLabelToolTips = true;
            priorityLabel.Size = new Size(92, 26);
            priorityLabel.TabIndex = 30;
            priorityLabel.TabStop = false;
            priorityLabel.LabelToolTip = "";
            priorityLabel.LabelUseMnemonic = false;
            // 
            // durationLabel
            // 
            durationLabel.LabelText = ResourceStrings.GetString2(172419);
            durationLabel.Location = new Point(11, 28);
            durationLabel.Name = ResourceStrings.GetString2(205136);
            durationLabel.BadgeVisible = true;
            durationLabel.ShowLabelToolTips = true;
            durationLabel.Size = new Size(78, 26);
            durationLabel.TabIndex = 26;
            durationLabel.TabStop = false;
            durationLabel.LabelToolTip = "";
            durationLabel.LabelUseMnemonic = false;
            // 
            // durationEdit
            // 
            durationEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            durationEdit.Location = new Point(126, 25);
            durationEdit.Name = ResourceStrings.GetString2(295786);
            durationEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            durationEdit.SaveLiteral = true;
            durationEdit.Size = new Size(220, 20);
            durationEdit.TabIndex = 0;
            // 
            // frequencyLabel
            // 
            frequencyLabel.LabelText = ResourceStrings.GetString2(6776);
            frequencyLabel.Location = new Point(11, 60);
            frequencyLabel.Name = ResourceStrings.GetString2(159088);
            frequencyLabel.BadgeVisible = true;
            frequencyLabel.ShowLabelToolTips = true;
            frequencyLabel.Size = new Size(78, 26);
            frequencyLabel.TabIndex = 27;
            frequencyLabel.TabStop = false;
            frequencyLabel.LabelToolTip = "";
            frequencyLabel.LabelUseMnemonic = false;
            // 
            // frequencyEdit
            // 
            frequencyEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            frequencyEdit.Location = new Point(126, 57);
            frequencyEdit.Name = ResourceStrings.GetString2(295821);
            frequencyEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            frequencyEdit.SaveLiteral = true;
            frequencyEdit.Size = new Size(220, 20);
            frequencyEdit.TabIndex = 1;
            // 
            // saveButton
            // 
            saveButton.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            saveButton.Location = new Point(1003, 12);
            saveButton.Name = ResourceStrings.GetString2(106276);
            saveButton.Size = new Size(89, 23);
            saveButton.TabIndex = 4;
            saveButton.Text = ResourceStrings.GetString2(106295);
            saveButton.Click += new System.EventHandler(OnCloseClicked);
            // 
            // cancelButton
            // 
            cancelButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            cancelButton.Location = new Point(908, 12);
            cancelButton.Name = ResourceStrings.GetString2(106261);
            cancelButton.Size = new Size(89, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = ResourceStrings.GetString2(69289);
            cancelButton.Click += new System.EventHandler(OnRefreshRequestedAsync);
            // 
            // commentsEdit
            // 
            commentsEdit.ButtonText = ResourceStrings.GetString2(17804);
            commentsEdit.Location = new Point(808, 12);
            commentsEdit.Name = ResourceStrings.GetString2(148343);
            commentsEdit.Size = new Size(104, 23);
            commentsEdit.TabIndex = 2;
            commentsEdit.UseAsyncLoad = false;
            // 
            // TestReferenceLabForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1101, 454);
            Controls.Add(cancelButton);
            Controls.Add(commentsEdit);
            Controls.Add(saveButton);
            Controls.Add(orderGroup);
            Controls.Add(specimenGroup);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(295856));
            IconOptions.ShowIcon = false;
            MinimumSize = new Size(1123, 516);
            Name = ResourceStrings.GetString2(295957);
            SizeGripStyle = SizeGripStyle.Hide;
            Text = ResourceStrings.GetString2(296024);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(specimenGroup, 0);
            Controls.SetChildIndex(orderGroup, 0);
            Controls.SetChildIndex(saveButton, 0);
            Controls.SetChildIndex(commentsEdit, 0);
            Controls.SetChildIndex(cancelButton, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)requiredAmountEdit.Properties).EndInit();
            ((ISupportInitialize)orderTestCodeEdit.Properties).EndInit();
            ((ISupportInitialize)containerEdit.Properties).EndInit();
            ((ISupportInitialize)collectionEdit.Properties).EndInit();
            ((ISupportInitialize)requisitionTypeCodeCombo.Properties).EndInit();
            ((ISupportInitialize)requisitionDescriptionCombo.Properties).EndInit();
            ((ISupportInitialize)billingTypeCombo.Properties).EndInit();
            ((ISupportInitialize)remarksEdit.Properties).EndInit();
            ((ISupportInitialize)billingGroup).EndInit();
            billingGroup.ResumeLayout(false);
            ((ISupportInitialize)isStatButton.Properties).EndInit();
            ((ISupportInitialize)isFastingCheck.Properties).EndInit();
            ((ISupportInitialize)isPrepaidCheck.Properties).EndInit();
            ((ISupportInitialize)isRecurringCheck.Properties).EndInit();
            ((ISupportInitialize)specimenGroup).EndInit();
            specimenGroup.ResumeLayout(false);
            ((ISupportInitialize)orderGroup).EndInit();
            orderGroup.ResumeLayout(false);
            ((ISupportInitialize)resultMaskCombo.Properties).EndInit();
            ((ISupportInitialize)quantityEdit.Properties).EndInit();
            ((ISupportInitialize)durationEdit.Properties).EndInit();
            ((ISupportInitialize)frequencyEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
