/*
 * A WinForms control that builds a list of transmission destinations from a name, a type (email or
 * fax) and a contact value, and shows that list in a grid. Outside the designer, the constructor
 * gets a provider service, binds the grid builder to the in-memory list and fills the type combo.
 * The plus button looks the input up through the destination service. It opens a DestinationForm
 * dialog when the contact value is blank, nothing matches or several match. Every chosen
 * destination goes through AttachDestination, which skips duplicate codes, reloads the grid and
 * resets the inputs. The minus button removes rows by id, and callers read SelectedDestinations
 * and call Clear between uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls.Transmissions {
    public class ExpressMultipleDestinationPicker : ExpressControlBase {
        /// <summary>
        /// Backing list shared by the grid data source and SelectedDestinations; every change to it
        /// is followed by gridEntity.ReloadData so the grid shows it.
        /// </summary>
        private List<DestinationDTO> feedbackSource;
        private GridEditor<DestinationDTO> _gc;
        private IProviderService ServiceFactory;
        private IContainer components;
        private PanelControl headerPanel;
        private LabelControl FirstCaption;
        private SimpleButton plusButton;
        private SimpleButton minusButton;
        private LabelControl SeparatorLabel;
        private ComboBoxEdit cmbType;
        private TextEdit textEdit1;
        private MaskedTextEditor textEdit2;
        private LabelControl label2;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity gridEntity;
        private DXErrorProvider errorProvider;

        public ExpressMultipleDestinationPicker() {
            InitializeComponent();
            // In design mode the constructor returns here, before GlobalConfiguration is touched,
            // leaving the list, the service and the grid builder unset.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            // Created before Initialize so the grid configuration callback binds to an existing
            // list.
            feedbackSource = new List<DestinationDTO>();
            ServiceFactory = GlobalConfiguration.Current.Services.Get<IProviderService>();
            Initialize();
        }

        private void Initialize() {
            // Replaces the None mask kind set in InitializeComponent; CmbType_SelectedValueChanged
            // supplies the actual pattern per type.
            textEdit2.MaskKind = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            InitializeGridEntity();
            InitializeDestinationTypes();
        }

        private void InitializeGridEntity() {
            _gc = gridEntity.CreateGridBuilder<DestinationDTO>(OnGridConfigLoad);
        }

        private void InitializeDestinationTypes() {
            cmbType.Properties.CharacterCasing = CharacterCasing.Upper;
            cmbType.Properties.Items.Add(DestinationType.Email);
            // Fax is offered only when the integrations value has the 2 bit set: a value of 3
            // gives 3 & 2 = 2 and adds Fax, while 1 gives 0 and leaves only Email.
            if (((int)SettingsStore.GetTransmissionSetting().Integrations & 2) == 2)
                cmbType.Properties.Items.Add(DestinationType.Fax);
            // With a single type it is preselected; with two, nothing is selected and the user
            // must choose.
            cmbType.SelectedIndex = cmbType.Properties.Items.Count == 1 ? 0 : -1;
        }

        private void OnGridConfigLoad(IGridView<DestinationDTO> gridView) {
            gridView.SetDataSourceWithType(GridDataSourceType.List, feedbackSource)
               .SetShowGroupPanel(true)
               .ConfigureGrid(h => h.AddTextColumn(t => t.Code, g => g.WithCaption(ResourceStrings.GetString2(160893)).WithWidth(100), null, null, null, null, false, Priority2.None, null, false)
                                    .AddTextColumn(t => t.DestinationName, g => g.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, false)
                                    .AddTextColumn(t => t.DestinationType, g => g.WithCaption(ResourceStrings.GetString2(173193)).WithWidth(75), null, null, null, null, false, Priority2.None, null, false)
                                    .AddTextColumn(t => t.ContactInfo, g => g.WithCaption(ResourceStrings.GetString2(368099)), null, null, null, null, false, Priority2.None, null, false)
                                    .AddTextColumn(t => t.ActiveDisplay, g => g.WithCaption(ResourceStrings.GetString2(13842)).WithWidth(75), null, null, null, null, false, Priority2.None, null, false));
        }

        /// <summary>
        /// Exposes the live list rather than a copy, so later edits in the control show through.
        /// </summary>
        public IEnumerable<DestinationDTO> SelectedDestinations { get { return feedbackSource; } }

        /// <summary>
        /// Empties the list and the header fields, as the transmit screens do between two transmissions.
        /// </summary>
        public void Clear() {
            feedbackSource.Clear();
            gridEntity.ReloadData();
            ResetNewDestination();
        }

        private void MinusButton_Click(object sender, EventArgs e) {
            var destinationIds = _gc
                                .GetRowIds()
                                .ToList();

            // With no row ids the list and grid are left untouched.
            if (!destinationIds.Any())
                return;

            // Removal matches on Id, so every entry sharing a returned id is dropped.
            feedbackSource
                .RemoveAll(r => destinationIds.Contains(r.Id));
            gridEntity.ReloadData();
        }

        private void PlusButton_Click(object sender, EventArgs e) {
            var destinationCode = textEdit1.Text.Trim();
            DestinationType destinationType = DestinationType.Email;
            // False when nothing is selected or the item text is not a DestinationType name; the
            // method then shows a message and returns before the type is used.
            bool canParseDestinationType = cmbType.SelectedItem != null && Enum.TryParse(cmbType.SelectedItem.ToString(), out destinationType);
            var destinationContactInfo = textEdit2.Text.Trim();

            // For fax only the '(' character is stripped, so "(555)123" becomes "555)123";
            // PopulateDestinationModel strips it the same way.
            if (destinationType == DestinationType.Fax)
                destinationContactInfo = destinationContactInfo.Replace("(", "");

            DestinationDTO destinationDTO = null;
            if (!canParseDestinationType) {
                MessageDialogs.ShowMessage(Resources.InvalidDestinationType, ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm);
                return;
            }
            // A blank contact value skips the lookup: the dialog is opened for choosing, every
            // destination it returns is attached, and the method ends.
            if (string.IsNullOrEmpty(destinationContactInfo)) {
                SplashHelper.ShowSplashForm(ParentForm, true, true, "", "", false, false, ParentFormState.Unlocked);
                var model = new DestinationForm(destinationCode, destinationType, destinationContactInfo) {
                    Source = CommentPermissions.Delete,
                    CloseOnModalAdd = true
                };
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(model, ParentForm);
                if (model.SelectedDestinations != null) {
                    foreach (var selectedItem in model.SelectedDestinations)
                        AttachDestination(selectedItem);
                }
                return;
            }

            List<DestinationDTO> destinations;
            // ToList runs the query inside the using block, so the results are fully read before
            // the service is disposed.
            using (var destinationService = ServiceFactory.Create<DestinationService>()) {
                destinations = destinationService.GetMatch(destinationCode, destinationType, destinationContactInfo)
                                                 .ToList();
            }

            // No match: on Yes the prefilled dialog opens, and its Model takes precedence over
            // SelectedDestinations; with neither, nothing is added. Any other answer builds a
            // destination from the header fields.
            if (!destinations.Any()) {
                var dr = NotificationDialogs.ShowNotification(ItemStyle.Sortable, DialogResult.No, ParentForm);
                if (dr == DialogResult.Yes) {
                    SplashHelper.ShowSplashForm(ParentForm, true, true, "", "", false, false, ParentFormState.Unlocked);
                    var model = new DestinationForm(destinationCode, destinationType, destinationContactInfo) {
                        Source = CommentPermissions.Read,
                        CloseOnModalAdd = true
                    };
                    SplashHelper.CloseSplash(true);
                    var result = WinFormsHelpers.ShowDialogTracked(model, ParentForm);
                    if (model.Model != null) {
                        destinationDTO = model.Model;
                    } else if (model.SelectedDestinations != null) {
                        foreach (var selectedItem in model.SelectedDestinations)
                            AttachDestination(selectedItem);
                        return;
                    }
                    else {
                        return;
                    }
                }
                else {
                    // This destination is built locally and is not saved through the service here.
                    destinationDTO = new DestinationDTO();
                    PopulateDestinationModel(destinationDTO);
                }
            }
            else if (destinations.Count() == 1)
                destinationDTO = destinations.Single();
            else {
                // Several matches: the dialog is filtered to the matched ids, and the chosen
                // SelectedId is mapped back to the fetched DTO; closing without a choice attaches
                // nothing.
                HashSet<int> destinationIds = new HashSet<int>(destinations.Select(d => d.Id));
                SplashHelper.ShowSplashForm(ParentForm, true, true, "", Resources.SearchingServerMatchDestination, false, false, ParentFormState.Unlocked);
                var model = new DestinationForm(d => destinationIds.Contains(d.Id)) {
                    Source = CommentPermissions.Delete
                };
                try {
                    SplashHelper.CloseSplash(true);
                    var result = WinFormsHelpers.ShowDialogTracked(model, ParentForm);
                    if (model.SelectedId.HasValue) {
                        destinationDTO = destinations.SingleOrDefault(d => d.Id == model.SelectedId.Value);
                    }
                }finally {
                    // The dialog is disposed even if showing it throws.
                    if(model != null)
                    model.Dispose();
                }
            }
            if (destinationDTO != null)
                AttachDestination(destinationDTO);
        }

        private void CmbType_SelectedValueChanged(object sender, EventArgs e) {
            // Index -1 occurs after a reset when both types are offered; the mask and label then
            // keep their previous settings.
            if (cmbType.SelectedIndex == -1)
                return;
            // The cast relies on the combo holding DestinationType values, as
            // InitializeDestinationTypes adds them.
            var destinationType = (DestinationType)cmbType.SelectedItem;
            if (destinationType == DestinationType.None) {
                textEdit2.ClearText();
                textEdit2.EditorEnabled = false;
                return;
            }
            textEdit2.EditorEnabled = true;
            // Fax takes its pattern from GetMaskMessage and email from GetValidationMessage; the
            // caption next to the editor follows the type.
            textEdit2.EditMask = destinationType == DestinationType.Fax ? textEdit2.GetMaskMessage() : textEdit2.GetValidationMessage();
            label2.Text = destinationType == DestinationType.Fax ? Resources.Fax : Resources.Email;
        }

        private void AttachDestination(DestinationDTO destinationDTO) {
            // Duplicates are detected only by a non-empty Code. An entry with an empty code is
            // always added, and a duplicate returns early without resetting the inputs.
            if (feedbackSource.Where(s => !string.IsNullOrEmpty(s.Code)).Any(s => s.Code == destinationDTO.Code))
                return;

            // Fills a missing ContactInfo from Email for email destinations, otherwise from Fax.
            if (string.IsNullOrEmpty(destinationDTO.ContactInfo))
                destinationDTO.ContactInfo = destinationDTO.DestinationType == DestinationType.Email ? destinationDTO.Email : destinationDTO.Fax;

            feedbackSource.Add(destinationDTO);
            gridEntity.ReloadData();
            ResetNewDestination();
        }

        private void PopulateDestinationModel(DestinationDTO destinationDTO) {
            DestinationType destinationType;
            // If the type cannot be parsed, the DTO keeps its defaults and is still attached by
            // the caller.
            if (cmbType.SelectedItem == null || !Enum.TryParse(cmbType.SelectedItem.ToString(), out destinationType))
                return;

            // The name text fills both DestinationName and ShortName, and the new destination is
            // marked active.
            destinationDTO.DestinationName = textEdit1.Text.Trim();
            destinationDTO.ShortName = textEdit1.Text.Trim();
            destinationDTO.Active = true;
            switch (destinationType) {
                case DestinationType.Email: {
                        var text = textEdit2.Text.Trim();
                        destinationDTO.Email = text;
                        destinationDTO.ContactInfo = text;
                        break;
                    }
                case DestinationType.Fax: {
                        var text = textEdit2.Text.Replace("(", "");
                        destinationDTO.Fax = text;
                        destinationDTO.ContactInfo = text;
                        break;
                    }
            }
        }

        private void ResetNewDestination() {
            textEdit1.Text = string.Empty;

            // Uses the same preselection rule as InitializeDestinationTypes, so a single-type
            // setup stays ready for the next entry.
            cmbType.SelectedIndex = cmbType.Properties.Items.Count == 1 ? 0 : -1;
            textEdit2.Text = string.Empty;
        }

        protected override void Dispose(bool disposing) {
            // components owns the error provider created in InitializeComponent.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header panel docked at the top holds the name box, type combo,
        /// contact editor and buttons, and the grid fills the remaining area. The click and
        /// selection handlers are wired here.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            headerPanel = new PanelControl();
            label2 = new LabelControl();
            plusButton = new SimpleButton();
            minusButton = new SimpleButton();
            SeparatorLabel = new LabelControl();
            cmbType = new ComboBoxEdit();
            textEdit1 = new TextEdit();
            textEdit2 = new MaskedTextEditor();
            FirstCaption = new LabelControl();
            gridEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            errorProvider = new DXErrorProvider(components);
            ((ISupportInitialize)headerPanel).BeginInit();
            headerPanel.SuspendLayout();
            ((ISupportInitialize)cmbType.Properties).BeginInit();
            ((ISupportInitialize)textEdit1.Properties).BeginInit();
            ((ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // headerPanel
            headerPanel.BorderStyle = BorderStyles.NoBorder;
            headerPanel.Controls.Add(label2);
            headerPanel.Controls.Add(plusButton);
            headerPanel.Controls.Add(minusButton);
            headerPanel.Controls.Add(SeparatorLabel);
            headerPanel.Controls.Add(cmbType);
            headerPanel.Controls.Add(textEdit1);
            headerPanel.Controls.Add(textEdit2);
            headerPanel.Controls.Add(FirstCaption);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Name = ResourceStrings.GetString2(163305);
            headerPanel.Size = new Size(761, 38);
            headerPanel.TabIndex = 0;
            // label2
            label2.Location = new Point(456, 8);
            label2.Name = ResourceStrings.GetString2(376833);
            label2.Size = new Size(18, 13);
            label2.TabIndex = 7;
            label2.Text = Resources.Fax;
            // plusButton
            plusButton.ImageOptions.Image = Resources.Add;
            plusButton.Location = new Point(737, 3);
            plusButton.Name = ResourceStrings.GetString2(185404);
            plusButton.Size = new Size(24, 24);
            plusButton.TabIndex = 6;
            plusButton.Click += PlusButton_Click;
            // minusButton
            minusButton.ImageOptions.Image = Resources.Minus;
            minusButton.Location = new Point(707, 3);
            minusButton.Name = ResourceStrings.GetString2(317126);
            minusButton.Size = new Size(24, 24);
            minusButton.TabIndex = 5;
            minusButton.Click += MinusButton_Click;
            // SeparatorLabel
            SeparatorLabel.Location = new Point(250, 8);
            SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            SeparatorLabel.Size = new Size(81, 13);
            SeparatorLabel.TabIndex = 4;
            SeparatorLabel.Text = ResourceStrings.GetString2(368029);
            // cmbType
            cmbType.Location = new Point(337, 5);
            cmbType.Name = ResourceStrings.GetString2(336825);
            cmbType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cmbType.Size = new Size(100, 20);
            cmbType.TabIndex = 3;
            cmbType.SelectedValueChanged += CmbType_SelectedValueChanged;
            // textEdit1
            textEdit1.Location = new Point(36, 5);
            textEdit1.Name = ResourceStrings.GetString2(163924);
            textEdit1.Properties.CharacterCasing = CharacterCasing.Upper;
            textEdit1.Size = new Size(197, 20);
            textEdit1.TabIndex = 2;
            // textEdit2
            textEdit2.DisabledForeColor = Color.Empty;
            textEdit2.EditMask = "";
            textEdit2.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            textEdit2.Location = new Point(480, 5);
            textEdit2.Name = ResourceStrings.GetString2(376854);
            textEdit2.ShowPlaceHolderChars = true;
            textEdit2.Size = new Size(219, 20);
            textEdit2.TabIndex = 1;
            // FirstCaption
            FirstCaption.Location = new Point(3, 8);
            FirstCaption.Name = ResourceStrings.GetString2(160096);
            FirstCaption.Size = new Size(27, 13);
            FirstCaption.TabIndex = 0;
            FirstCaption.Text = ResourceStrings.GetString2(160931);
            // gridEntity
            gridEntity.CurrentReportType = default(ReportTypeEnum);
            gridEntity.DataSource = null;
            gridEntity.Dock = DockStyle.Fill;
            gridEntity.Location = new Point(0, 38);
            gridEntity.Name = ResourceStrings.GetString2(8803);
            gridEntity.ReadOnly = false;
            gridEntity.ShowRadioButtonFilters = false;
            gridEntity.Size = new Size(761, 257);
            gridEntity.TabIndex = 1;
            // errorProvider
            errorProvider.ContainerControl = this;
            // ExpressMultipleDestinationPicker
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridEntity);
            Controls.Add(headerPanel);
            Name = ResourceStrings.GetString2(376871);
            Size = new Size(761, 295);
            ((ISupportInitialize)headerPanel).EndInit();
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ((ISupportInitialize)cmbType.Properties).EndInit();
            ((ISupportInitialize)textEdit1.Properties).EndInit();
            ((ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
