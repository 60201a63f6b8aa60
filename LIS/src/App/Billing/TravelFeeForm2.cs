/*
 * A dialog for choosing a travel fee of one of two kinds, entering a price and a distance, and
 * deriving whole billing units from them. The constructor and each radio change load the fees of
 * the chosen kind on a worker thread, bind them to the lookup and preselect the only active fee
 * when exactly one exists. Leaving the mileage box divides the price by the mileage into units,
 * and leaving the units box lets the user override them. Save needs non-blank units and a selected
 * id present in the loaded list; it then raises FeeCalculated and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using LIS.Properties;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using AdvancedTextEdit = LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit;
using TextFormat = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat;

namespace App.Billing
{
    internal class TravelFeeForm2 : ScannerForm
    {
        private readonly decimal _fixedPrice;
        private readonly decimal _hourlyPrice;
        private IEnumerable<TravelFeeDTO> feedbackSource;
        private readonly TravelFeeService _travelFeeService;
        private int _travelFeeId;
        private int _billingUnits;
        private readonly bool _fixedType = true;
        private readonly bool _mileageType = true;

        private IContainer components;
        private GroupControl _typeGroupControl;
        private SearchLookUpControl _travelFeeComboBox;
        private RadioGroup _typeRadioGroup;
        private GroupControl _priceGroupControl;
        private GroupControl _unitsGroupControl;
        private LabelControl _mileageLabel;
        private AdvancedTextEdit _mileageTextBox;
        private LabelControl _hourlyLabel;
        private AdvancedTextEdit _hourlyTextBox;
        private LabelControl _fixedLabel;
        private LabelControl _unitsLabel;
        private AdvancedTextEdit _units;
        private SimpleButton _clearButton;
        private SimpleButton _unitsButton;
        private SimpleButton _cancelButton;
        private SimpleButton _saveButton;
        private SpinEdit _fixedTextBox;

        public event FeeCalculatedEventHandler FeeCalculated;
        public event FeeSelectedEventHandler FeeSelected;

        /// <summary>
        /// Null when no loaded fee has the current id; SingleOrDefault throws if two fees share it,
        /// and feedbackSource is only assigned once a load has finished.
        /// </summary>
        public TravelFeeDTO SelectedFee => feedbackSource.SingleOrDefault(e => e.Id == _travelFeeId);

        public int TravelFeeId { get => _travelFeeId; private set => _travelFeeId = value; }

        public int BillingUnits { get => _billingUnits; private set => _billingUnits = value; }

        /// <summary>
        /// Both flags are readonly and set only by their initializers, so this yields true for
        /// either selection.
        /// </summary>
        private bool _billingType => _timed ? _fixedType : _mileageType;

        /// <summary>
        /// Index 0 is the first radio item, whose value is true; _InitializeRadioGroup selects it
        /// for TravelFeeType.Mileage.
        /// </summary>
        private bool _timed => _typeRadioGroup.SelectedIndex == 0;

        /// <summary>
        /// At index 0 the spin edit's value is used; otherwise the hourly text is parsed, and empty
        /// or unparsable text gives zero.
        /// </summary>
        private decimal _price => _timed ? _fixedTextBox.Value : (decimal.TryParse(_hourlyTextBox.Text, out decimal hourlyPrice) ? hourlyPrice : decimal.Zero);

        private TravelFeeForm2()
        {
            InitializeComponent();

            _travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
        }

        public TravelFeeForm2(TravelFeeType travelFeeType = TravelFeeType.Mileage, int? travelFeeId = null) : this()
        {
            // A null id becomes 0. A load that finds exactly one active fee replaces it.
            TravelFeeId = travelFeeId.GetValueOrDefault();

            _InitializeRadioGroup(travelFeeType);
        }

        private void _InitializeRadioGroup(TravelFeeType travelFeeType)
        {
            // The handler is detached while the index is set so that the change does not start a
            // load. The branch below then starts exactly one load, even when the index was already
            // 0 and no event would fire.
            _typeRadioGroup.SelectedIndexChanged -= _OnRadioGroupSelectionChangedAsync;
            _typeRadioGroup.SelectedIndex = travelFeeType == TravelFeeType.Mileage ? 0 : 1;
            _typeRadioGroup.SelectedIndexChanged += _OnRadioGroupSelectionChangedAsync;

            if (travelFeeType == TravelFeeType.Mileage)
            {
                // Async void, so the constructor returns before the fees arrive.
                _GetTravelFeeByTypeAsync();
            }
            else
            {
                _GetHourlyTravelFeeByTypeAsync();
            }
        }

        private async Task _GetTravelFeeByTypeOnceAsync()
        {
            // The radio items carry bool values: true, the first item, maps to Mileage and false
            // maps to Fee.
            var travelFeeType = (bool)_typeRadioGroup.EditValue ? BillingTravelFeeType.Mileage : BillingTravelFeeType.Fee;
            // The service call runs on the thread pool. The await resumes on the UI context, so
            // the binding below touches the controls on the UI thread.
            feedbackSource = await Task.Run(() => _travelFeeService.GetTravelFeeByType(travelFeeType));
            _travelFeeComboBox.SetFormType(typeof(TravelFeeForm))
                              .BindList<TravelFeeDTO>(editor => editor.SetSource(feedbackSource.AsQueryable(), null, "Code")
                                                                      .SetDisplayMember(ResourceStrings.GetString2(160931))
                                                                      .SetValueMember("Code")
                                                                      .AddColumn(e => e.Code, null, null, null, null)
                                                                      .AddColumn(e => e.Name, null, null, null, null)
                                                                      .AddColumn(e => e.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));

            _travelFeeComboBox.Delete();
            await _travelFeeComboBox.LoadAsync();

            var travelFees = feedbackSource.ToList();
            // Example: fees {id 5 active, id 7 inactive} give TravelFeeId 5. With two active fees
            // or none, the existing id is kept.
            TravelFeeId = travelFees.Count(e => e.Active) == 1 ? travelFees.First(e => e.Active).Id : TravelFeeId;
            _travelFeeComboBox.SelectedId = TravelFeeId;
        }

        private async void _GetTravelFeeByTypeAsync()
        {
            // Only the price box that _price reads for this selection is enabled. The hourly
            // branch below does the reverse.
            _fixedTextBox.Enabled = true;
            _hourlyTextBox.Enabled = false;
            _fixedTextBox.Select();

            _travelFeeComboBox.Reload();
            await _GetTravelFeeByTypeOnceAsync();
        }

        private async void _GetHourlyTravelFeeByTypeAsync()
        {
            _fixedTextBox.Enabled = false;
            _hourlyTextBox.Enabled = true;
            _hourlyTextBox.Select();

            _travelFeeComboBox.Reload();
            await _GetTravelFeeByTypeOnceAsync();
        }

        /// <summary>
        /// Each toggle starts its own load. If loads overlap, the one that finishes last sets
        /// feedbackSource and the lookup.
        /// </summary>
        private void _OnRadioGroupSelectionChangedAsync(object sender, EventArgs e)
        {
            if (_typeRadioGroup.SelectedIndex == 0)
            {
                _GetTravelFeeByTypeAsync();
            }
            else
            {
                _GetHourlyTravelFeeByTypeAsync();
            }
        }

        private void OnTravelFeeValueChanged(object sender, EventArgs e)
        {
            // Clearing the lookup sets the id to 0.
            TravelFeeId = _travelFeeComboBox.SelectedId.GetValueOrDefault();
        }

        private void _OnSave(object sender, EventArgs e)
        {
            // The units text is only checked for being non-blank. BillingUnits keeps whatever was
            // last computed or parsed on leave.
            if (!string.IsNullOrWhiteSpace(_units.Text) && _HasTravelFee())
            {
                // The lookup's SelectedId is passed rather than TravelFeeId, with an empty string
                // as sender.
                RaiseFeeCalculated(string.Empty, new StatusEventArgs(BillingUnits, _timed, _billingType, _price, _travelFeeComboBox.SelectedId.GetValueOrDefault()));
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // On invalid input the dialog stays open.
            MessageDialogs.ShowMessage(() => Resources.NotValid, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
        }

        /// <summary>
        /// Wired to the clear button; the cancel button closes through its DialogResult.
        /// BillingUnits is not reset here. Moving the selection back to index 0 raises
        /// SelectedIndexChanged, which reloads the fees.
        /// </summary>
        private void _OnCancel(object sender, EventArgs e)
        {
            _fixedTextBox.Value = decimal.Zero;
            _hourlyTextBox.Clear();
            _mileageTextBox.Clear();
            _units.Clear();
            _typeRadioGroup.SelectedIndex = 0;
            _fixedTextBox.Select();
            _travelFeeComboBox.CancelEdit();
        }

        #region Helpers

        private bool _IsCompleteData(bool displayOnInvalid = true)
        {
            // When parsing fails, miles stays 0, so empty or non-integer mileage reports NotValid
            // rather than IncompleteData.
            bool mileage = int.TryParse(_mileageTextBox.Value, out int miles);
            var hourly = int.TryParse(_hourlyTextBox.Value, out int hourlyAmount);

            if (miles <= 0)
            {
                if (displayOnInvalid)
                    MessageDialogs.ShowMessage(() => Resources.NotValid, ReviewStage.Draft, MessageBoxButtons.OK, "", this);

                return false;
            }
            else if (((_typeRadioGroup.SelectedIndex == 0) && mileage) || ((_typeRadioGroup.SelectedIndex == 1) && mileage && hourly))
            {
                return true;
            }

            if (displayOnInvalid)
            {
                MessageDialogs.ShowMessage(() => Resources.IncompleteData, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
            }

            return false;
        }

        private void _ComputeUnits()
        {
            // The cast truncates. At index 0, a fixed price of 50 over mileage 20 gives 2.5, which
            // becomes 2; at index 1, 45 over 10 gives 4. A mileage above zero is required first,
            // which avoids division by zero.
            _billingUnits = (int)((_typeRadioGroup.SelectedIndex == 0) ? ((double)_fixedTextBox.Value / double.Parse(_mileageTextBox.Text)) : (double.Parse(_hourlyTextBox.Text) / double.Parse(_mileageTextBox.Text)));
            // The "--" shown for zero does not parse in _OnUnitsLeave, so BillingUnits stays 0.
            // The text is still non-blank, so save accepts it.
            _units.Text = BillingUnits == 0 ? "--" : BillingUnits.ToString();
        }

        private bool _HasTravelFee() => feedbackSource.Any(e => e.Id == TravelFeeId);

        #endregion

        #region Events

        /// <summary>
        /// Attached to the mileage box's Leave. It validates silently, so leaving with incomplete
        /// data shows no message and leaves the units unchanged.
        /// </summary>
        private void _OnDropDownLeave(object sender, EventArgs e)
        {
            if (!_IsCompleteData(false))
            {
                return;
            }

            _ComputeUnits();
        }

        private void _OnUnitsLeave(object sender, EventArgs e)
        {
            int units;
            // Unparsable text leaves BillingUnits unchanged.
            if (int.TryParse(_units.Text, out units))
            {
                BillingUnits = units;
            }
        }

        public void RaiseFeeCalculated(object sender, StatusEventArgs args)
        {
            // Copying the handler to a local first keeps an unsubscribe between the null check and
            // the invocation from causing a null call.
            FeeCalculatedEventHandler handler = FeeCalculated;

            if (handler != null)
            {
                handler(sender, args);
            }
        }

        public void RaiseFeeSelected(object sender, ReadingEventArgs args)
        {
            FeeSelectedEventHandler handler = FeeSelected;

            if (handler != null)
            {
                handler(sender, args);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Disposes the service created in the private constructor.
                _travelFeeService?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TravelFeeForm2));
            _typeGroupControl = new DevExpress.XtraEditors.GroupControl();
            _travelFeeComboBox = new SearchLookUpControl();
            _typeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            _priceGroupControl = new DevExpress.XtraEditors.GroupControl();
            _fixedTextBox = new DevExpress.XtraEditors.SpinEdit();
            _mileageLabel = new DevExpress.XtraEditors.LabelControl();
            _mileageTextBox = new AdvancedTextEdit();
            _hourlyLabel = new DevExpress.XtraEditors.LabelControl();
            _hourlyTextBox = new AdvancedTextEdit();
            _fixedLabel = new DevExpress.XtraEditors.LabelControl();
            _unitsGroupControl = new DevExpress.XtraEditors.GroupControl();
            _unitsLabel = new DevExpress.XtraEditors.LabelControl();
            _units = new AdvancedTextEdit();
            _clearButton = new DevExpress.XtraEditors.SimpleButton();
            _unitsButton = new DevExpress.XtraEditors.SimpleButton();
            _cancelButton = new DevExpress.XtraEditors.SimpleButton();
            _saveButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_typeGroupControl).BeginInit();
            _typeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_typeRadioGroup.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_priceGroupControl).BeginInit();
            _priceGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_fixedTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_mileageTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_hourlyTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_unitsGroupControl).BeginInit();
            _unitsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_units.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Margin = new System.Windows.Forms.Padding(4);
            HeaderPanel.Size = new System.Drawing.Size(267, 3);
            // 
            // _typeGroupControl
            // 
            _typeGroupControl.Controls.Add(_travelFeeComboBox);
            _typeGroupControl.Controls.Add(_typeRadioGroup);
            _typeGroupControl.Location = new System.Drawing.Point(4, 5);
            _typeGroupControl.Name = ResourceStrings.GetString2(327526);
            _typeGroupControl.Size = new System.Drawing.Size(260, 95);
            _typeGroupControl.TabIndex = 0;
            _typeGroupControl.Text = ResourceStrings.GetString2(327585);
            // 
            // _travelFeeComboBox
            // 
            _travelFeeComboBox.DesignTimeElementType = null;
            _travelFeeComboBox.SelectedId = null;
            _travelFeeComboBox.IgnoredOnSearch = false;
            _travelFeeComboBox.Location = new System.Drawing.Point(17, 54);
            _travelFeeComboBox.MaximumSize = new System.Drawing.Size(1000, 24);
            _travelFeeComboBox.MinimumSize = new System.Drawing.Size(100, 24);
            _travelFeeComboBox.Name = ResourceStrings.GetString2(327602);
            _travelFeeComboBox.Size = new System.Drawing.Size(217, 24);
            _travelFeeComboBox.TabIndex = 1;
            _travelFeeComboBox.ToolTipText = "";
            _travelFeeComboBox.ValueChanged += OnTravelFeeValueChanged;
            // 
            // _typeRadioGroup
            // 
            _typeRadioGroup.EditValue = true;
            _typeRadioGroup.Location = new System.Drawing.Point(17, 23);
            _typeRadioGroup.Name = ResourceStrings.GetString2(327635);
            _typeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _typeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(327682)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(false, ResourceStrings.GetString2(327707))});
            _typeRadioGroup.Size = new System.Drawing.Size(213, 26);
            _typeRadioGroup.TabIndex = 0;
            _typeRadioGroup.SelectedIndexChanged += _OnRadioGroupSelectionChangedAsync;
            // 
            // _priceGroupControl
            // 
            _priceGroupControl.Controls.Add(_fixedTextBox);
            _priceGroupControl.Controls.Add(_mileageLabel);
            _priceGroupControl.Controls.Add(_mileageTextBox);
            _priceGroupControl.Controls.Add(_hourlyLabel);
            _priceGroupControl.Controls.Add(_hourlyTextBox);
            _priceGroupControl.Controls.Add(_fixedLabel);
            _priceGroupControl.Location = new System.Drawing.Point(4, 102);
            _priceGroupControl.Name = ResourceStrings.GetString2(327734);
            _priceGroupControl.Size = new System.Drawing.Size(260, 111);
            _priceGroupControl.TabIndex = 1;
            _priceGroupControl.Text = ResourceStrings.GetString2(327785);
            // 
            // _fixedTextBox
            // 
            _fixedTextBox.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            _fixedTextBox.Location = new System.Drawing.Point(136, 26);
            _fixedTextBox.Name = ResourceStrings.GetString2(327808);
            _fixedTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            _fixedTextBox.Properties.IsFloatValue = false;
            _fixedTextBox.Properties.Mask.EditMask = ResourceStrings.GetString2(149460);
            _fixedTextBox.Size = new System.Drawing.Size(98, 20);
            _fixedTextBox.TabIndex = 0;
            // 
            // _mileageLabel
            // 
            _mileageLabel.Appearance.FontSizeDelta = 1;
            _mileageLabel.Appearance.Options.UseFont = true;
            _mileageLabel.Location = new System.Drawing.Point(17, 82);
            _mileageLabel.Name = ResourceStrings.GetString2(327853);
            _mileageLabel.Size = new System.Drawing.Size(93, 14);
            _mileageLabel.TabIndex = 128;
            _mileageLabel.Text = ResourceStrings.GetString2(327888);
            // 
            // _mileageTextBox
            // 
            _mileageTextBox.Format = TextFormat.Number;
            _mileageTextBox.Location = new System.Drawing.Point(136, 79);
            _mileageTextBox.Name = ResourceStrings.GetString2(327921);
            _mileageTextBox.Properties.Appearance.Options.UseTextOptions = true;
            _mileageTextBox.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _mileageTextBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            _mileageTextBox.Properties.Mask.EditMask = ResourceStrings.GetString2(82407);
            _mileageTextBox.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            _mileageTextBox.SaveLiteral = true;
            _mileageTextBox.Size = new System.Drawing.Size(98, 20);
            _mileageTextBox.TabIndex = 2;
            _mileageTextBox.Leave += _OnDropDownLeave;
            // 
            // _hourlyLabel
            // 
            _hourlyLabel.Appearance.FontSizeDelta = 1;
            _hourlyLabel.Appearance.Options.UseFont = true;
            _hourlyLabel.Location = new System.Drawing.Point(17, 57);
            _hourlyLabel.Name = ResourceStrings.GetString2(327948);
            _hourlyLabel.Size = new System.Drawing.Size(91, 14);
            _hourlyLabel.TabIndex = 126;
            _hourlyLabel.Text = ResourceStrings.GetString2(327983);
            // 
            // _hourlyTextBox
            // 
            _hourlyTextBox.Format = TextFormat.Number;
            _hourlyTextBox.Location = new System.Drawing.Point(136, 53);
            _hourlyTextBox.Name = ResourceStrings.GetString2(328016);
            _hourlyTextBox.Properties.Appearance.Options.UseTextOptions = true;
            _hourlyTextBox.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _hourlyTextBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            _hourlyTextBox.Properties.Mask.EditMask = ResourceStrings.GetString2(82407);
            _hourlyTextBox.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            _hourlyTextBox.SaveLiteral = true;
            _hourlyTextBox.Size = new System.Drawing.Size(98, 20);
            _hourlyTextBox.TabIndex = 1;
            // 
            // _fixedLabel
            // 
            _fixedLabel.Appearance.FontSizeDelta = 1;
            _fixedLabel.Appearance.Options.UseFont = true;
            _fixedLabel.Location = new System.Drawing.Point(17, 29);
            _fixedLabel.Name = ResourceStrings.GetString2(328043);
            _fixedLabel.Size = new System.Drawing.Size(99, 14);
            _fixedLabel.TabIndex = 124;
            _fixedLabel.Text = ResourceStrings.GetString2(328072);
            // 
            // _unitsGroupControl
            // 
            _unitsGroupControl.Controls.Add(_unitsLabel);
            _unitsGroupControl.Controls.Add(_units);
            _unitsGroupControl.Location = new System.Drawing.Point(4, 215);
            _unitsGroupControl.Name = ResourceStrings.GetString2(328111);
            _unitsGroupControl.Size = new System.Drawing.Size(260, 63);
            _unitsGroupControl.TabIndex = 2;
            _unitsGroupControl.Text = ResourceStrings.GetString2(16656);
            // 
            // _unitsLabel
            // 
            _unitsLabel.Appearance.FontSizeDelta = 1;
            _unitsLabel.Appearance.Options.UseFont = true;
            _unitsLabel.Location = new System.Drawing.Point(17, 33);
            _unitsLabel.Name = ResourceStrings.GetString2(328150);
            _unitsLabel.Size = new System.Drawing.Size(60, 14);
            _unitsLabel.TabIndex = 124;
            _unitsLabel.Text = ResourceStrings.GetString2(328185);
            // 
            // _units
            // 
            _units.Format = TextFormat.Text;
            _units.Location = new System.Drawing.Point(136, 27);
            _units.Name = ResourceStrings.GetString2(328212);
            _units.Properties.Appearance.Options.UseTextOptions = true;
            _units.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _units.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            _units.Properties.Mask.EditMask = ResourceStrings.GetString2(82407);
            _units.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            _units.SaveLiteral = true;
            _units.Size = new System.Drawing.Size(98, 20);
            _units.TabIndex = 0;
            _units.Leave += _OnUnitsLeave;
            // 
            // _clearButton
            // 
            _clearButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _clearButton.Location = new System.Drawing.Point(183, 293);
            _clearButton.Margin = new System.Windows.Forms.Padding(2);
            _clearButton.Name = ResourceStrings.GetString2(108433);
            _clearButton.Size = new System.Drawing.Size(81, 23);
            _clearButton.TabIndex = 4;
            _clearButton.Text = ResourceStrings.GetString2(158215);
            _clearButton.Click += _OnCancel;
            // 
            // _unitsButton
            // 
            _unitsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _unitsButton.Location = new System.Drawing.Point(4, 293);
            _unitsButton.Name = ResourceStrings.GetString2(328243);
            _unitsButton.Size = new System.Drawing.Size(155, 23);
            _unitsButton.TabIndex = 3;
            _unitsButton.Text = ResourceStrings.GetString2(328286);
            // 
            // _cancelButton
            // 
            _cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _cancelButton.ImageOptions.Image = Resources.cancel_oclimg16;
            _cancelButton.Location = new System.Drawing.Point(183, 326);
            _cancelButton.Margin = new System.Windows.Forms.Padding(2);
            _cancelButton.Name = ResourceStrings.GetString2(202486);
            _cancelButton.Size = new System.Drawing.Size(81, 23);
            _cancelButton.TabIndex = 6;
            _cancelButton.Text = ResourceStrings.GetString2(106295);
            // 
            // _saveButton
            // 
            _saveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _saveButton.ImageOptions.Image = Resources.save_oclimg16;
            _saveButton.Location = new System.Drawing.Point(78, 326);
            _saveButton.Name = ResourceStrings.GetString2(320412);
            _saveButton.Size = new System.Drawing.Size(81, 23);
            _saveButton.TabIndex = 5;
            _saveButton.Text = ResourceStrings.GetString2(320429);
            _saveButton.Click += _OnSave;
            // 
            // TravelFeeForm2
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(267, 361);
            Controls.Add(_cancelButton);
            Controls.Add(_saveButton);
            Controls.Add(_clearButton);
            Controls.Add(_unitsButton);
            Controls.Add(_unitsGroupControl);
            Controls.Add(_priceGroupControl);
            Controls.Add(_typeGroupControl);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString2(328327));
            IconOptions.ShowIcon = false;
            Margin = new System.Windows.Forms.Padding(4);
            Name = ResourceStrings.GetString2(328422);
            Resizable = false;
            SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = ResourceStrings.GetString2(328483);
            Controls.SetChildIndex(_typeGroupControl, 0);
            Controls.SetChildIndex(_priceGroupControl, 0);
            Controls.SetChildIndex(_unitsGroupControl, 0);
            Controls.SetChildIndex(_unitsButton, 0);
            Controls.SetChildIndex(_clearButton, 0);
            Controls.SetChildIndex(_saveButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)_typeGroupControl).EndInit();
            _typeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_typeRadioGroup.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_priceGroupControl).EndInit();
            _priceGroupControl.ResumeLayout(false);
            _priceGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_fixedTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_mileageTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_hourlyTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_unitsGroupControl).EndInit();
            _unitsGroupControl.ResumeLayout(false);
            _unitsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_units.Properties).EndInit();
            ResumeLayout(false);
        }

        internal delegate void FeeCalculatedEventHandler(object sender, StatusEventArgs args);

        internal delegate void FeeSelectedEventHandler(object sender, ReadingEventArgs args);
    }
}
