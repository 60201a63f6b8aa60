/*
 * Lets the user browse, add and edit integration peer records in a grid, each with a code and a
 * name typed into two uppercase text boxes. Initialize gives the grid framework a set of
 * callbacks. Loading a record copies its fields into the boxes, saving copies the trimmed text
 * back, validation flags empty boxes, and the default action clears them. Any entity change sets a
 * flag that makes closing the form return an OK dialog result. When a loaded record's code matches
 * one fixed value, a button is enabled that opens a separate settings dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class IntegrationPeerEditForm : GridForm
    {
        #region Members

        /// <summary>
        /// Created from the provider service in the constructor and released in Dispose. It
        /// supplies both the queried rows and the grid projection.
        /// </summary>
        private readonly IntegrationPeerService _integrationPeerService;
        /// <summary>
        /// RecordReady compares the loaded code against this value, and the click handler checks it
        /// again against the current box text.
        /// </summary>
        private const string ExtendLP = "LPPUB";
        /// <summary>
        /// Set by EntityReady and read only in Edit_FormClosed. Once set, it stays true for the
        /// life of the form.
        /// </summary>
        private bool IsSomethingChanged;

        private System.ComponentModel.IContainer components;
        private AdvancedTextEdit PeerNameEdit;
        private AdvancedTextEdit NameEdit;
        private LabeledStatusBox FirstToggle;
        private LabeledStatusBox NameLabel;
        private SimpleButton _GenerateExcelButton;

        #endregion

        #region Creates & Destroys

        public IntegrationPeerEditForm()
        {
            // The controls must exist before Initialize binds them to the grid editor.
            this.InitializeComponent();
            this._integrationPeerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<IntegrationPeerService>();
            this.Initialize();
        }

        /// <summary>
        ///     Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form" /> and optionally releases the
        ///     managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        /// <filterpriority>1</filterpriority>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The form creates this service in its constructor, so it owns it and releases it
                // here.
                this._integrationPeerService.Dispose();
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private void Initialize()
        {
            // The query is fetched once here and handed to BindRows inside the OnQueryBuilt
            // callback.
            IQueryable<IntegrationPeer> peers = this._integrationPeerService.GetAllEntities();

            // The chained calls register the form's callbacks. OnDtoLoaded fills the boxes,
            // AddRowAction writes them back, OnResultLoaded validates, and AddChangeHandler marks
            // the form dirty. Code is bound to NameEdit both as a control and as a value, and Name
            // is bound to PeerNameEdit.
            this.LoadGrid<IntegrationPeer, IntegrationPeerDTO>
                (
                    x => x,
                    editor => editor
                        .AddHeaderControls(new Control[] { this.NameEdit })
                        .OnDtoLoaded(this.RecordReady)
                        .AddRowAction(this.FieldsToEntity)
                        .AddEventHandler(this.Default_Click, true)
                        .OnResultLoaded(this.FieldToValidateReady)
                        .BindControl
                        (
                            x => x.Code,
                            this.NameEdit,
                            string.Empty,
                            false,
                            string.Empty,
                            false,
                            false
                        )
                        .AddChangeHandler(this.EntityReady)
                        .BindValue(x => x.Code, this.NameEdit, control => control.Text)
                        .BindValue(x => x.Name, this.PeerNameEdit, control => control.Text)
                        .OnQueryBuilt
                        (
                            grid => grid
                                .BindRows(peers, this._integrationPeerService.GridProjection(), GridDataSourceType.FeedBack)
                                .WithMultiSelect(true)
                                .ConfigureColumn
                                (
                                    x => x.Code,
                                    column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                    null,
                                    null,
                                    null,
                                    false,
                                    Priority2.None,
                                    null,
                                    false
                                )
                                .ConfigureColumn
                                (
                                    x => x.Name,
                                    column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                                    null,
                                    null,
                                    null,
                                    false,
                                    Priority2.None,
                                    null,
                                    false
                                )
                        ),
                    null,
                    false,
                    true
                );
        }

        private void EntityReady(IntegrationPeer Entity)
        {
            this.IsSomethingChanged = true;
        }

        private void RecordReady(IntegrationPeer Entity)
        {
            this.NameEdit.Text = Entity.Code;
            this.PeerNameEdit.Text = Entity.Name;

            // This is an exact string comparison, so a code that differs in case or spacing leaves
            // the button as it was.
            if (Entity.Code == ExtendLP)
            {
                this._GenerateExcelButton.Enabled = true;
            }
        }

        private void FieldsToEntity(IntegrationPeer Entity, bool isNewEntity)
        {
            // Values are trimmed before storing, so " AB " is saved as "AB". Validation applies
            // the same trim to decide whether a box is empty.
            Entity.Code = this.NameEdit.Text.Trim();
            Entity.Name = this.PeerNameEdit.Text.Trim();
        }

        private void Default_Click(object sender, EventArgs e)
        {
            this.NameEdit.Clear();
            this.PeerNameEdit.Clear();
            // The button is enabled only from RecordReady, so resetting the boxes turns it off as
            // well.
            this._GenerateExcelButton.Enabled = false;
        }

        private void FieldToValidateReady(ValidationState Validationerror)
        {
            // A box holding only spaces counts as empty. Both checks always run, so both fields
            // can be flagged in one pass, and either one sets HasErrors.
            if (this.NameEdit.Text.Trim() == string.Empty)
            {
                this.SetFieldError(this.NameEdit, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.RequiredFieldMessage), ErrorIconAlignment.MiddleRight);
                Validationerror.HasErrors = true;
            }

            if (this.PeerNameEdit.Text.Trim() == string.Empty)
            {
                this.SetFieldError(this.PeerNameEdit, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.RequiredFieldMessage), ErrorIconAlignment.MiddleRight);
                Validationerror.HasErrors = true;
            }
        }

        private void Edit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only OK is ever assigned here. If nothing changed, the DialogResult is left as it
            // was.
            if (this.IsSomethingChanged)
                this.DialogResult = DialogResult.OK;
        }

        private void _GenerateExcelButton_Click(object sender, EventArgs e)
        {
            // The code is checked against the current box text, because the user can edit it after
            // RecordReady enabled the button.
            if (this.NameEdit.Text == ExtendLP)
            {
                SplashHelper.ShowSplashForm(this, true, true, "", ResourceStrings.GetString2(290547), false, false, ParentFormState.Locked);

                // The IxteVo settings (IxtevoSettingsForm2) are stored once, not per record, so the
                // form takes no record id.
                var _LABORATORY_PROFILE_REPORT = new IxtevoSettingsForm2();

                try
                {
                    SplashHelper.CloseSplash(true);
                    DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(_LABORATORY_PROFILE_REPORT, this);
                }
                finally
                {
                    // This runs even if showing the dialog throws, so the settings form is
                    // disposed either way.
                    _LABORATORY_PROFILE_REPORT?.Dispose();
                }
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer layout. Both edit boxes force uppercase input and the button starts disabled.
        /// FormClosed is wired to Edit_FormClosed, so the dirty flag is read when the form closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.FirstToggle = new LabeledStatusBox();
            this.NameEdit = new AdvancedTextEdit();
            this.PeerNameEdit = new AdvancedTextEdit();
            this.NameLabel = new LabeledStatusBox();
            this._GenerateExcelButton = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gridPanel).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.rightPanel).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.toolbarPanel).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.statusPanel).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.NameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.PeerNameEdit.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this._GenerateExcelButton);
            this.topPanel.Controls.Add(this.NameLabel);
            this.topPanel.Controls.Add(this.PeerNameEdit);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Size = new Size(787, 275);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.PeerNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.NameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this._GenerateExcelButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 279);
            this.gridPanel.Size = new Size(787, 328);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(708, 0);
            this.rightPanel.Size = new Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 122);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(787, 324);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(787, 4);
            // 
            // FirstToggle
            // 
            this.FirstToggle.Appearance.FontSizeDelta = 1;
            this.FirstToggle.Appearance.Options.UseFont = true;
            this.FirstToggle.LabelText = ResourceStrings.GetString2(160893);
            this.FirstToggle.Location = new Point(10, 12);
            this.FirstToggle.Name = ResourceStrings.GetString2(158997);
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new Size(52, 22);
            this.FirstToggle.TabIndex = 25;
            this.FirstToggle.TabStop = false;
            // 
            // NameEdit
            // 
            this.NameEdit.Format = TextFormat.Text;
            this.NameEdit.Location = new Point(68, 11);
            this.NameEdit.Name = ResourceStrings.GetString2(183360);
            this.NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.NameEdit.SaveLiteral = true;
            this.NameEdit.Size = new Size(476, 20);
            this.NameEdit.TabIndex = 0;
            // 
            // PeerNameEdit
            // 
            this.PeerNameEdit.Format = TextFormat.Text;
            this.PeerNameEdit.Location = new Point(68, 37);
            this.PeerNameEdit.Name = ResourceStrings.GetString2(163924);
            this.PeerNameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.PeerNameEdit.SaveLiteral = true;
            this.PeerNameEdit.Size = new Size(476, 20);
            this.PeerNameEdit.TabIndex = 1;
            // 
            // NameLabel
            // 
            this.NameLabel.Appearance.FontSizeDelta = 1;
            this.NameLabel.Appearance.Options.UseFont = true;
            this.NameLabel.LabelText = ResourceStrings.GetString2(160931);
            this.NameLabel.Location = new Point(10, 38);
            this.NameLabel.Name = ResourceStrings.GetString2(265654);
            this.NameLabel.BadgeVisible = true;
            this.NameLabel.Size = new Size(52, 22);
            this.NameLabel.TabIndex = 54;
            this.NameLabel.TabStop = false;
            // 
            // _GenerateExcelButton
            // 
            this._GenerateExcelButton.Enabled = false;
            this._GenerateExcelButton.Location = new Point(570, 11);
            this._GenerateExcelButton.Name = ResourceStrings.GetString2(290586);
            this._GenerateExcelButton.Size = new Size(111, 23);
            this._GenerateExcelButton.TabIndex = 55;
            this._GenerateExcelButton.Text = ResourceStrings.GetString2(290607);
            this._GenerateExcelButton.Click += new EventHandler(this._GenerateExcelButton_Click);
            // 
            // IntegrationPeerEditForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(787, 607);
            this.MaximumSize = new Size(821, 3000);
            this.Name = ResourceStrings.GetString2(290622);
            this.Text = ResourceStrings.GetString2(290661);
            this.FormClosed += new FormClosedEventHandler(this.Edit_FormClosed);
            ((System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gridPanel).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.rightPanel).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.toolbarPanel).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.statusPanel).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.NameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.PeerNameEdit.Properties).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
