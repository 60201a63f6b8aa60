/*
 * Edits billing clearing-house records in a grid form. The grid lists records from the
 * clearing-house service, and the top panel holds text editors for code, name, secret key and the
 * sender and receiver identifiers. The constructor builds the controls and then passes
 * ConfigureEditor to LoadGrid. That callback wires the binding, clearing and validation handlers,
 * and its OnQueryBuilt step calls ConfigureGrid, which feeds service entities through
 * ToClearingHouseDtos into the grid rows.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry34))]
    internal class ClearingHouseForm : GridForm
    {
        private IContainer components;
        private MaskedTextEditor textEditApplicationSenderCode;
        private MaskedTextEditor textEditInterchangeReceiverId;
        private MaskedTextEditor textEditApplicationReceiverCode;
        private MaskedTextEditor textEditInterchangeSenderId;
        private MaskedTextEditor textEditSecretKey;
        private MaskedTextEditor textEditName;
        private LabelControl labelApplicationSenderCode;
        private LabelControl labelInterchangeSenderId;
        private LabelControl labelSender;
        private LabelControl labelApplicationReceiverCode;
        private LabelControl labelInterchangeReceiverId;
        private LabelControl labelReceiver;
        private LabelControl labelSecretKey;
        private LabeledStatusBox statusBoxName;
        private LabeledStatusBox statusBoxCode;
        /// <summary>
        /// The code editor is the only header control passed to the editor and the only one also
        /// bound through BindControl. It upper-cases typed input.
        /// </summary>
        private AdvancedTextEdit advancedTextEditCode;

        /// <summary>
        /// Resolved from the global service registry during field initialization, before the
        /// constructor body runs. The form owns this instance and releases it in Dispose.
        /// </summary>
        private readonly ClearingHouseService _clearingHouseService
            = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
            .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
            .Create<ClearingHouseService>();

        public ClearingHouseForm() : base()
        {
            // The controls must exist before LoadGrid, because ConfigureEditor hands these fields
            // to the editor.
            InitializeComponent();
            LoadGrid<BillingClearingHouse, ClearingHouseDTO>(
                query => query,
                ConfigureEditor,
                null, false, true);
        }
        /// <summary>
        /// Code and Name are required: blank or whitespace-only text raises an error at the
        /// Submitted stage. The four interchange and application identifiers only raise warnings at
        /// the Approved stage, and the secret key is not checked. For example, a record with code
        /// and name filled but no sender ID sets only HasWarnings.
        /// </summary>
        private void RegisterControlsValidation(ValidationState registerHelper)
        {
            if (string.IsNullOrWhiteSpace(advancedTextEditCode.Text))
            {
                SetFieldError(advancedTextEditCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                registerHelper.HasErrors = true;
            }
            if (string.IsNullOrWhiteSpace(textEditName.Text))
            {
                SetFieldError(textEditName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                registerHelper.HasErrors = true;
            }
            if (string.IsNullOrWhiteSpace(textEditInterchangeReceiverId.Text))
            {
                SetFieldError(textEditInterchangeReceiverId, ReviewStage.Approved, Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
                registerHelper.HasWarnings = true;
            }
            if (string.IsNullOrWhiteSpace(textEditInterchangeSenderId.Text))
            {
                SetFieldError(textEditInterchangeSenderId, ReviewStage.Approved, Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
                registerHelper.HasWarnings = true;
            }
            if (string.IsNullOrWhiteSpace(textEditApplicationReceiverCode.Text))
            {
                SetFieldError(textEditApplicationReceiverCode, ReviewStage.Approved, Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
                registerHelper.HasWarnings = true;
            }
            if (string.IsNullOrWhiteSpace(textEditApplicationSenderCode.Text))
            {
                SetFieldError(textEditApplicationSenderCode, ReviewStage.Approved, Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
                registerHelper.HasWarnings = true;
            }
        }
        /// <summary>
        /// Resets every editor, including the secret key. The code editor is an AdvancedTextEdit
        /// and uses Clear, while the others use ClearText.
        /// </summary>
        private void ClearForm(object sender, EventArgs e)
        {
            advancedTextEditCode.Clear();
            textEditName.ClearText();
            textEditInterchangeSenderId.ClearText();
            textEditInterchangeReceiverId.ClearText();
            textEditApplicationSenderCode.ClearText();
            textEditApplicationReceiverCode.ClearText();
            textEditSecretKey.ClearText();
        }
        /// <summary>
        /// Writes each editor's current text onto the entity field by field, secret key included,
        /// so the entity mirrors the top panel.
        /// </summary>
        private void BindEntityFromDtoToRegisterControls(BillingClearingHouse entity, bool isUpdate)
        {
            entity.Code = advancedTextEditCode.Text;
            entity.Name = textEditName.Text;
            entity.InterchangeReceiverId = textEditInterchangeReceiverId.Text;
            entity.InterchangeSenderId = textEditInterchangeSenderId.Text;
            entity.ApplicationReceiverCode = textEditApplicationReceiverCode.Text;
            entity.ApplicationSenderCode = textEditApplicationSenderCode.Text;
            entity.SecretKey = textEditSecretKey.Text;
        }
        /// <summary>
        /// Does the reverse of the row action: it copies the loaded entity's seven fields into the
        /// matching editors, so a selected row's values appear in the top panel.
        /// </summary>
        private void BindDtoFromEntityToRegisterControls(BillingClearingHouse entity)
        {
            advancedTextEditCode.Text = entity.Code;
            textEditName.Text = entity.Name;
            textEditInterchangeReceiverId.Text = entity.InterchangeReceiverId;
            textEditInterchangeSenderId.Text = entity.InterchangeSenderId;
            textEditApplicationReceiverCode.Text = entity.ApplicationReceiverCode;
            textEditApplicationSenderCode.Text = entity.ApplicationSenderCode;
            textEditSecretKey.Text = entity.SecretKey;
        }

        /// <summary>
        /// Releases the service and designer components only on an explicit dispose. The
        /// null-conditional calls allow either to be absent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _clearingHouseService?.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two columns below the name and secret key rows, with sender fields at x 118 and
        /// receiver fields at x 460. Tab order runs code, name, secret key, sender interchange,
        /// sender application, receiver interchange, receiver application. The status boxes take no
        /// tab stop. Each SetChildIndex(…, 0) moves a control to the front of the z-order, so the
        /// code editor, set last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEditName = new MaskedTextEditor();
            this.textEditSecretKey = new MaskedTextEditor();
            this.textEditInterchangeSenderId = new MaskedTextEditor();
            this.textEditApplicationReceiverCode = new MaskedTextEditor();
            this.textEditInterchangeReceiverId = new MaskedTextEditor();
            this.textEditApplicationSenderCode = new MaskedTextEditor();
            this.labelApplicationSenderCode = new LabelControl();
            this.labelInterchangeSenderId = new LabelControl();
            this.labelSender = new LabelControl();
            this.labelApplicationReceiverCode = new LabelControl();
            this.labelInterchangeReceiverId = new LabelControl();
            this.labelReceiver = new LabelControl();
            this.labelSecretKey = new LabelControl();
            this.statusBoxName = new LabeledStatusBox();
            this.statusBoxCode = new LabeledStatusBox();
            this.advancedTextEditCode = new AdvancedTextEdit();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.advancedTextEditCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.advancedTextEditCode);
            this.topPanel.Controls.Add(this.statusBoxName);
            this.topPanel.Controls.Add(this.statusBoxCode);
            this.topPanel.Controls.Add(this.labelSecretKey);
            this.topPanel.Controls.Add(this.labelApplicationReceiverCode);
            this.topPanel.Controls.Add(this.labelInterchangeReceiverId);
            this.topPanel.Controls.Add(this.labelReceiver);
            this.topPanel.Controls.Add(this.labelApplicationSenderCode);
            this.topPanel.Controls.Add(this.labelInterchangeSenderId);
            this.topPanel.Controls.Add(this.labelSender);
            this.topPanel.Controls.Add(this.textEditApplicationSenderCode);
            this.topPanel.Controls.Add(this.textEditInterchangeReceiverId);
            this.topPanel.Controls.Add(this.textEditApplicationReceiverCode);
            this.topPanel.Controls.Add(this.textEditInterchangeSenderId);
            this.topPanel.Controls.Add(this.textEditSecretKey);
            this.topPanel.Controls.Add(this.textEditName);
            this.topPanel.Size = new Size(766, 272);
            this.topPanel.Controls.SetChildIndex(this.textEditName, 0);
            this.topPanel.Controls.SetChildIndex(this.textEditSecretKey, 0);
            this.topPanel.Controls.SetChildIndex(this.textEditInterchangeSenderId, 0);
            this.topPanel.Controls.SetChildIndex(this.textEditApplicationReceiverCode, 0);
            this.topPanel.Controls.SetChildIndex(this.textEditInterchangeReceiverId, 0);
            this.topPanel.Controls.SetChildIndex(this.textEditApplicationSenderCode, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.labelSender, 0);
            this.topPanel.Controls.SetChildIndex(this.labelInterchangeSenderId, 0);
            this.topPanel.Controls.SetChildIndex(this.labelApplicationSenderCode, 0);
            this.topPanel.Controls.SetChildIndex(this.labelReceiver, 0);
            this.topPanel.Controls.SetChildIndex(this.labelInterchangeReceiverId, 0);
            this.topPanel.Controls.SetChildIndex(this.labelApplicationReceiverCode, 0);
            this.topPanel.Controls.SetChildIndex(this.labelSecretKey, 0);
            this.topPanel.Controls.SetChildIndex(this.statusBoxCode, 0);
            this.topPanel.Controls.SetChildIndex(this.statusBoxName, 0);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditCode, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 276);
            this.gridPanel.Size = new Size(766, 364);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(677, 0);
            this.rightPanel.Size = new Size(89, 272);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(89, 101);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(766, 360);
            this.reportGrid.AllowFiltering = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(766, 4);
            // 
            // textEditName
            // 
            this.textEditName.Location = new Point(118, 32);
            this.textEditName.Name = ResourceStrings.GetString2(323082);
            this.textEditName.Size = new Size(542, 20);
            this.textEditName.TabIndex = 1;
            // 
            // textEditSecretKey
            // 
            this.textEditSecretKey.Location = new Point(118, 55);
            this.textEditSecretKey.Name = ResourceStrings.GetString2(323097);
            this.textEditSecretKey.Size = new Size(542, 20);
            this.textEditSecretKey.TabIndex = 2;
            // 
            // textEditInterchangeSenderId
            // 
            this.textEditInterchangeSenderId.Location = new Point(118, 115);
            this.textEditInterchangeSenderId.Name = ResourceStrings.GetString2(284585);
            this.textEditInterchangeSenderId.Size = new Size(200, 20);
            this.textEditInterchangeSenderId.TabIndex = 3;
            // 
            // textEditApplicationReceiverCode
            // 
            this.textEditApplicationReceiverCode.Location = new Point(460, 139);
            this.textEditApplicationReceiverCode.Name = ResourceStrings.GetString2(323122);
            this.textEditApplicationReceiverCode.Size = new Size(200, 20);
            this.textEditApplicationReceiverCode.TabIndex = 6;
            // 
            // textEditInterchangeReceiverId
            // 
            this.textEditInterchangeReceiverId.Location = new Point(460, 116);
            this.textEditInterchangeReceiverId.Name = ResourceStrings.GetString2(323169);
            this.textEditInterchangeReceiverId.Size = new Size(200, 20);
            this.textEditInterchangeReceiverId.TabIndex = 5;
            // 
            // textEditApplicationSenderCode
            // 
            this.textEditApplicationSenderCode.Location = new Point(118, 139);
            this.textEditApplicationSenderCode.Name = ResourceStrings.GetString2(323212);
            this.textEditApplicationSenderCode.Size = new Size(200, 20);
            this.textEditApplicationSenderCode.TabIndex = 4;
            // 
            // labelApplicationSenderCode
            // 
            this.labelApplicationSenderCode.Appearance.FontSizeDelta = 1;
            this.labelApplicationSenderCode.Appearance.Options.UseFont = true;
            this.labelApplicationSenderCode.Location = new Point(16, 142);
            this.labelApplicationSenderCode.Name = ResourceStrings.GetString2(193332);
            this.labelApplicationSenderCode.Size = new Size(91, 14);
            this.labelApplicationSenderCode.TabIndex = 12;
            this.labelApplicationSenderCode.Text = ResourceStrings.GetString2(284914);
            // 
            // labelInterchangeSenderId
            // 
            this.labelInterchangeSenderId.Appearance.FontSizeDelta = 1;
            this.labelInterchangeSenderId.Appearance.Options.UseFont = true;
            this.labelInterchangeSenderId.Location = new Point(15, 121);
            this.labelInterchangeSenderId.Name = ResourceStrings.GetString2(187994);
            this.labelInterchangeSenderId.Size = new Size(82, 14);
            this.labelInterchangeSenderId.TabIndex = 11;
            this.labelInterchangeSenderId.Text = ResourceStrings.GetString2(284885);
            // 
            // labelSender
            // 
            this.labelSender.Appearance.Font = new Font(ResourceStrings.GetString2(323259), 10F, FontStyle.Bold);
            this.labelSender.Appearance.FontSizeDelta = 1;
            this.labelSender.Appearance.Options.UseFont = true;
            this.labelSender.Location = new Point(15, 98);
            this.labelSender.Name = ResourceStrings.GetString2(187967);
            this.labelSender.Size = new Size(46, 16);
            this.labelSender.TabIndex = 10;
            this.labelSender.Text = ResourceStrings.GetString2(284872);
            // 
            // labelApplicationReceiverCode
            // 
            this.labelApplicationReceiverCode.Appearance.FontSizeDelta = 1;
            this.labelApplicationReceiverCode.Appearance.Options.UseFont = true;
            this.labelApplicationReceiverCode.Location = new Point(355, 142);
            this.labelApplicationReceiverCode.Name = ResourceStrings.GetString2(188198);
            this.labelApplicationReceiverCode.Size = new Size(91, 14);
            this.labelApplicationReceiverCode.TabIndex = 14;
            this.labelApplicationReceiverCode.Text = ResourceStrings.GetString2(284914);
            // 
            // labelInterchangeReceiverId
            // 
            this.labelInterchangeReceiverId.Appearance.FontSizeDelta = 1;
            this.labelInterchangeReceiverId.Appearance.Options.UseFont = true;
            this.labelInterchangeReceiverId.Location = new Point(355, 121);
            this.labelInterchangeReceiverId.Name = ResourceStrings.GetString2(188171);
            this.labelInterchangeReceiverId.Size = new Size(82, 14);
            this.labelInterchangeReceiverId.TabIndex = 15;
            this.labelInterchangeReceiverId.Text = ResourceStrings.GetString2(284885);
            // 
            // labelReceiver
            // 
            this.labelReceiver.Appearance.Font = new Font(ResourceStrings.GetString2(323259), 10F, FontStyle.Bold);
            this.labelReceiver.Appearance.FontSizeDelta = 1;
            this.labelReceiver.Appearance.Options.UseFont = true;
            this.labelReceiver.Location = new Point(355, 98);
            this.labelReceiver.Name = ResourceStrings.GetString2(193251);
            this.labelReceiver.Size = new Size(56, 16);
            this.labelReceiver.TabIndex = 13;
            this.labelReceiver.Text = ResourceStrings.GetString2(284947);
            // 
            // labelSecretKey
            // 
            this.labelSecretKey.Appearance.FontSizeDelta = 1;
            this.labelSecretKey.Appearance.Options.UseFont = true;
            this.labelSecretKey.Location = new Point(15, 58);
            this.labelSecretKey.Name = ResourceStrings.GetString2(160096);
            this.labelSecretKey.Size = new Size(60, 14);
            this.labelSecretKey.TabIndex = 9;
            this.labelSecretKey.Text = ResourceStrings.GetString2(323270);
            // 
            // statusBoxName
            // 
            this.statusBoxName.LabelText = ResourceStrings.GetString2(160931);
            this.statusBoxName.Location = new Point(16, 36);
            this.statusBoxName.Name = ResourceStrings.GetString2(158894);
            this.statusBoxName.BadgeVisible = true;
            this.statusBoxName.Size = new Size(51, 21);
            this.statusBoxName.TabIndex = 8;
            this.statusBoxName.TabStop = false;
            // 
            // statusBoxCode
            // 
            this.statusBoxCode.LabelText = ResourceStrings.GetString2(160893);
            this.statusBoxCode.Location = new Point(16, 13);
            this.statusBoxCode.Name = ResourceStrings.GetString2(158997);
            this.statusBoxCode.BadgeVisible = true;
            this.statusBoxCode.Size = new Size(51, 21);
            this.statusBoxCode.TabIndex = 7;
            this.statusBoxCode.TabStop = false;
            // 
            // advancedTextEditCode
            // 
            this.advancedTextEditCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.advancedTextEditCode.Location = new Point(118, 9);
            this.advancedTextEditCode.Name = ResourceStrings.GetString2(281627);
            this.advancedTextEditCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this.advancedTextEditCode.Size = new Size(542, 20);
            this.advancedTextEditCode.TabIndex = 0;
            // 
            // ClearingHouseForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(766, 640);
            this.MaximumSize = new Size(0, 0);
            this.Name = ResourceStrings.GetString2(323291);
            this.Text = ResourceStrings.GetString2(18613);
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.advancedTextEditCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The status texts are read once outside the projection, so the expression captures two
        /// string values instead of a method call the query provider would have to translate. For
        /// example, an entity with Active true gets StatusFormatted equal to activeText.
        /// </summary>
        internal static IQueryable<ClearingHouseDTO> ToClearingHouseDtos(IQueryable<BillingClearingHouse> query)
        {
            var activeText = ResourceStrings.GetString2(323052);
            var inactiveText = ResourceStrings.GetString2(323065);
            return query.Select(e => new ClearingHouseDTO
            {
                Id = e.Id,
                Code = e.Code,
                Name = e.Name,
                Active = e.Active,
                StatusFormatted = e.Active ? activeText : inactiveText
            });
        }

        /// <summary>
        /// Registers the editor callbacks in a chain. Loading a DTO fills the editors, the row
        /// action writes them back, ClearForm resets them, and the result-loaded step runs the
        /// required and recommended checks. Every field binds through its Text, and OnQueryBuilt
        /// defers grid setup to ConfigureGrid.
        /// </summary>
        private void ConfigureEditor(EntityEditor<BillingClearingHouse, ClearingHouseDTO> editor)
        {
            editor
                .AddHeaderControls(new Control[]
                {
                    advancedTextEditCode
                })
                .OnDtoLoaded(BindDtoFromEntityToRegisterControls)
                .AddRowAction(BindEntityFromDtoToRegisterControls)
                .AddEventHandler(ClearForm, true)
                .OnResultLoaded(RegisterControlsValidation)
                .BindControl(e => e.Code, advancedTextEditCode, "", false, "", false, false)
                .BindValue(e => e.Code, advancedTextEditCode, control => control.Text)
                .BindValue(e => e.Name, textEditName, control => control.Text)
                .BindValue(e => e.SecretKey, textEditSecretKey, control => control.Text)
                .BindValue(e => e.InterchangeSenderId, textEditInterchangeSenderId, control => control.Text)
                .BindValue(e => e.InterchangeReceiverId, textEditInterchangeReceiverId, control => control.Text)
                .BindValue(e => e.ApplicationSenderCode, textEditApplicationSenderCode, control => control.Text)
                .BindValue(e => e.ApplicationReceiverCode, textEditApplicationReceiverCode, control => control.Text)
                .OnQueryBuilt(ConfigureGrid);
        }

        /// <summary>
        /// Rows come from all service entities projected through ToClearingHouseDtos, with
        /// multi-select on. The code column sizes to its displayed cells, and the status column
        /// gets a caption here.
        /// </summary>
        private void ConfigureGrid(EntityGrid<BillingClearingHouse, ClearingHouseDTO> grid)
        {
            grid
                .BindRows(_clearingHouseService.GetAllEntities(), ToClearingHouseDtos, GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn<string>(dto => dto.Code,
                    column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(dto => dto.Name,
                    null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn<string>(dto => dto.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)),
                    null, null, null, false, Priority2.None, null, false);
        }
    }
}
