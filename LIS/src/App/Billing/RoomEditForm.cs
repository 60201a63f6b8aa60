/*
 * Lists the rooms of one unit in a grid and adds rooms either one name at a time or as a numbered
 * range built from a prefix and two bounds, chosen by the check box all. The grid builder in
 * LoadRooms wires the form's handlers in as callbacks, so control passes from the grid into these
 * methods rather than through direct calls. The field ok is shared state: builder_Validating and
 * SaveWeave set it, and the filter and join handlers read it to decide whether to cancel. In range
 * mode the row entity the grid saves takes the first new name, and any further names go to the
 * service through AddRange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Core.GridEntity2.Enum;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    /// <summary>
    /// A grid form whose grid, header controls and row handlers are all set up through LoadGrid in
    /// the constructor.
    /// </summary>
    internal class RoomEditForm : GridForm
    {
        /// <summary>
        /// Set only outside design mode and disposed in Dispose, so it stays null in the designer.
        /// </summary>
        private readonly RoomService roomService;
        /// <summary>
        /// Starts false and is reset to true at the start of each builder_Validating call, so until
        /// a validation has run the filter and join handlers cancel.
        /// </summary>
        private bool ok;
        /// <summary>
        /// The unit passed to the constructor; it is bound to each entity's UnitId and is the unit
        /// argument in every service lookup and insert.
        /// </summary>
        private int cUnitId;
        private IContainer components = null;
        private LabeledStatusBox lblName;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtName;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtEndRange;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtStartRange;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtPrefix;
        private LabeledStatusBox lblTo;
        private LabeledStatusBox lblFrom;
        private LabeledStatusBox lblPrefix;
        private TextBox txtDescription;
        private DevExpress.XtraEditors.CheckEdit all;
        private LabeledStatusBox lblDescription;

        public RoomEditForm(int unitId)
        {
            InitializeComponent();
            this.cUnitId = unitId;

            // In the designer no service exists, so loading is skipped.
            if (DesignMode) return;

            // The service must exist before LoadRooms runs, because LoadRooms queries it straight
            // away.
            roomService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RoomService>();
            LoadRooms();
        }

        private void LoadRooms()
        {
            // Only rooms that belong to this unit are listed.
            var rooms = roomService.GetAllEntities().Where(x => x.UnitId == cUnitId);
            // The projection the service supplies maps Room entities to the RoomDTO rows shown in
            // the grid.
            var projection = roomService.GridProjection();

            // Each builder call ties one form method to the grid: builder_Setting fills the inputs
            // when a DTO loads, builder_Validating runs per saved row, btnApply_Click is added as
            // an event handler, and rgbform_FormClosing runs on result load. BindValue keeps
            // UnitId tied to cUnitId and Name tied to txtName.Text.
            this.LoadGrid<Room, RoomDTO>(query => query
                     , builder => builder
                                .AddHeaderControls(new Control[] { all })
                                .OnDtoLoaded(builder_Setting)
                                .AddRowAction(builder_Validating)
                                .AddEventHandler(btnApply_Click, true)
                                .OnResultLoaded(rgbform_FormClosing)
                                .BindValue(x => x.UnitId, this, form => form.cUnitId)
                                .BindValue(x => x.Name, txtName, t => t.Text)
                                .OnFilterApplied(builder_CancelingEvent)
                                .OnJoinAdded(builder_CancellingEvent)
                                .OnQueryBuilt(grid => grid
                                    .BindRows(rooms, projection, GridDataSourceType.FeedBack)
                                    .WithMultiSelect(false)
                                    .ConfigureColumn(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                                    .ConfigureColumn(x => x.Name, c => c.WithCaption(ResourceStrings.GetString2(151115)), null, null, null, false, Priority2.None, null, false)
                                    .ConfigureColumn(x => x.Description, null, null, null, null, false, Priority2.None, null, false)
                                    .ConfigureColumn(x => x.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false))
                      , null, false, true);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The form owns the room service it created and disposes it along with its
                // components.
                this.roomService?.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Cancels the operation unless the last validation left ok true.
        /// </summary>
        private void builder_CancellingEvent(EntityCancelRequestEventArgs<Room> e)
        {
            e.Cancel = !ok;
        }
        /// <summary>
        /// Applies the same ok rule as builder_CancellingEvent, here to the filter-applied event.
        /// </summary>
        private void builder_CancelingEvent(EntityVetoEventArgs<Room> cancelArgs)
        {
            cancelArgs.Cancel = !ok;
        }
        /// <summary>
        /// Runs for each row being saved. ok is set first because the filter and join handlers
        /// cancel whenever it is false.
        /// </summary>
        private void builder_Validating(Room entity, bool IsValid)
        {
            ok = true;
            // With the range box checked, the single-name check is skipped and SaveWeave sets ok.
            if (all.Checked && IsValid)
            {
                // The return matters, because the single-name assignments below would otherwise
                // overwrite the range name with the contents of the disabled txtName.
                SaveWeave(ref entity);
                return;
            }
            // A name already in this unit blocks the save and puts focus back on the name box.
            if (!string.Equals(entity.Name, txtName.Text) && roomService.GetExistingRoom(cUnitId, new[] { txtName.Text}).Any())
            {
                // The lookup runs only when the typed name differs from the entity's current name,
                // so re-saving a room under its own name is not flagged. The comparison is
                // case-sensitive, and txtName forces upper case.
                ok = false;
                DialogResult result = MessageDialogs.ShowMessage(() => LIS.Properties.Resources.NameExistsWriteOtherName, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                txtName.Select();
                return;
            }
           
            // These fields are copied only after the duplicate check has passed.
            entity.UnitId = cUnitId;
            entity.Name = txtName.Text;
            entity.Description = txtDescription.Text;
         
        }

        /// <summary>
        /// Copies a loaded room into the inputs, so editing starts from its stored name and
        /// description.
        /// </summary>
        private void builder_Setting(Room entity)
        {
            txtName.Text = entity.Name;
            txtDescription.Text = entity.Description;

        }

        /// <summary>
        /// Resets every input after a save so the next room starts from a blank form, and returns
        /// it to single-name mode.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            txtName.Clear();
            txtDescription.Text = string.Empty;
            all.Checked = false;
            txtPrefix.Clear();
            txtEndRange.Clear();
            txtStartRange.Clear();
        }

        /// <summary>
        /// Validates before saving. Name mode needs a name, and range mode needs both bounds plus
        /// at least one generated name.
        /// </summary>
        private void rgbform_FormClosing(ValidationState e)
        {
            // In name mode the method returns at the first error, so only the name box gets an
            // error icon.
            if (all.Checked == false)
            {

                if (string.IsNullOrEmpty(txtName.Text))
                {
                    SetFieldError(txtName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                    return;
                }
            }

            if (all.Checked == true)
            {
                // GetRoomsByRange is run here and again in SaveWeave, so both checks use the same
                // rules.
                if (string.IsNullOrEmpty(txtStartRange.Text) || string.IsNullOrEmpty(txtEndRange.Text) || !GetRoomsByRange().Any())
                {
                    DialogResult result = MessageDialogs.ShowMessage(() => LIS.Properties.Resources.RangeNotValid, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);

                    // Focus moves to the first empty bound. If both are filled but the range is
                    // empty, focus stays where it is.
                    if (string.IsNullOrEmpty(txtStartRange.Text))
                    {
                        txtStartRange.Select();
                    }
                    else if (string.IsNullOrEmpty(txtEndRange.Text))
                    {
                        txtEndRange.Select();
                    }
                    // The flag is set whichever bound was empty, including when both bounds are
                    // filled but GetRoomsByRange returns nothing.
                    e.HasErrors = true;
                }

            }
        }
        /// <summary>
        /// Handles the range path. The room is passed by ref and is filled with the first new name,
        /// and all other new names are written directly with the same description.
        /// </summary>
        private void SaveWeave(ref Room room)
        {


            // The names are rebuilt from the current inputs, so they match what
            // rgbform_FormClosing checked as long as the boxes have not changed since.
            var roomsByRange = GetRoomsByRange();

            if (!roomsByRange.Any())
            {
                DialogResult resultRanges = MessageDialogs.ShowMessage(() => LIS.Properties.Resources.RangeNotValid, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                txtStartRange.Select();
                ok = false;
                return;
            }

            // The result holds the names from the range that already exist in the unit, and is
            // used below both for its count and for Contains.
            var existingEntitiesByRange = roomService.GetExistingRoom(cUnitId, roomsByRange);

            // Only names not already in the unit are inserted, sorted by ordinal string order, so
            // "A10" comes before "A9".
            var entitiesToInsert = new List<string>(roomsByRange.Where(room1 => !existingEntitiesByRange.Contains(room1)).OrderBy(s => s));

            if (existingEntitiesByRange.Count > 0)
            {
                var names = string.Join(",", existingEntitiesByRange);
                // This is a warning only. For example, with A4 already present in the range A3 to
                // A5, it lists "A4" and the save goes on with A3 and A5.
                DialogResult result = MessageDialogs.ShowMessage(LIS.Properties.Resources.NamesExist + names + LIS.Properties.Resources.CorrectNames, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);

            }
            // When every name in the range already exists there is nothing to save, and clearing
            // ok makes the grid cancel the save.
            if (entitiesToInsert.Count < 1)
            {
                // For example, a range of 3 to 5 where A3, A4 and A5 all exist leaves nothing to
                // insert.
                ok = false;
                return;

            }
            // The first new name fills the entity the grid saves. The rest are added separately
            // through AddRange, so each name is stored once.
            var firstName = entitiesToInsert.First();

            room.UnitId = cUnitId;
            room.Name = entitiesToInsert.First();
            room.Description = txtDescription.Text;

            // Continuing the example, sorting gives A3 and A5, so the row entity becomes A3 and
            // only A5 goes to AddRange. These rooms are written through the service during
            // validation, before the grid saves the row.
            this.AddRange(cUnitId, entitiesToInsert.Except(new[] { firstName }), txtDescription.Text);
            
        }

        private void AddRange(int room, IEnumerable<string> entitiesToInsert, string description)
        {

            // The insert uses the cUnitId field together with the given names and one shared
            // description.
            roomService.AddRoomRange(cUnitId, entitiesToInsert, description);
        }

        private IList<string> GetRoomsByRange()
        {
            // If parsing fails, the out value stays 0. A blank or unparsable start therefore means
            // 0, and the return value is not needed.
            int.TryParse(txtStartRange.Text.Trim(), out int firstNumber);
            var result = int.TryParse(txtEndRange.Text.Trim(), out int lastNumber);


            // Negative inputs are made positive, so -5 is treated as 5.
            firstNumber = Math.Abs(firstNumber);
            lastNumber = Math.Abs(lastNumber);

            var list = new List<string>();
            // Equal start and end values give an empty list, so a single-number range is rejected
            // as not valid. Unparsed or empty fields count as 0.
            if (firstNumber == lastNumber) return list;
            // Numbers are generated from the end value down to the start value, so a start greater
            // than the end yields no names. For example prefix "A", 3 to 5 gives A5, A4, A3.
            for (int i = lastNumber; i >= firstNumber; i--)
            {
                // The prefix is trimmed but its case is kept as typed; the box forces upper case.
                // For example, prefix " B " with i = 12 gives "B12".
                list.Add(txtPrefix.Text.Trim() + i);
            }

            return list;
        }

        /// <summary>
        /// Range mode and single-name mode are mutually exclusive, so only one set of inputs can be
        /// edited at a time.
        /// </summary>
        private void EnableAllTextBox(bool RangEnabled)
        {
            // The designer creates these three boxes disabled, which matches the unchecked state
            // of all.
            txtPrefix.Enabled = RangEnabled;
            txtEndRange.Enabled = RangEnabled;
            txtStartRange.Enabled = RangEnabled;
            txtName.Enabled = !RangEnabled;
        }

        private void all_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the enabled inputs in step with the check box, so only the active mode's boxes
            // can be edited.
            EnableAllTextBox(all.Checked);
        }

        /// <summary>
        /// Builds the designer layout. The range and prefix boxes use a numeric mask or upper
        /// casing, and all_CheckedChanged is attached here to all.CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new LabeledStatusBox();
            this.txtName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtPrefix = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtStartRange = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtEndRange = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblPrefix = new LabeledStatusBox();
            this.lblFrom = new LabeledStatusBox();
            this.lblTo = new LabeledStatusBox();
            this.txtDescription = new TextBox();
            this.all = new DevExpress.XtraEditors.CheckEdit();
            this.lblDescription = new LabeledStatusBox();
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
            ((ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtPrefix.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtStartRange.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtEndRange.Properties)).BeginInit();
            ((ISupportInitialize)(this.all.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.lblDescription);
            this.topPanel.Controls.Add(this.all);
            this.topPanel.Controls.Add(this.txtDescription);
            this.topPanel.Controls.Add(this.lblTo);
            this.topPanel.Controls.Add(this.lblFrom);
            this.topPanel.Controls.Add(this.lblPrefix);
            this.topPanel.Controls.Add(this.txtEndRange);
            this.topPanel.Controls.Add(this.txtStartRange);
            this.topPanel.Controls.Add(this.txtPrefix);
            this.topPanel.Controls.Add(this.txtName);
            this.topPanel.Controls.Add(this.lblName);
            this.topPanel.Size = new Size(783, 271);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.lblName, 0);
            this.topPanel.Controls.SetChildIndex(this.txtName, 0);
            this.topPanel.Controls.SetChildIndex(this.txtPrefix, 0);
            this.topPanel.Controls.SetChildIndex(this.txtStartRange, 0);
            this.topPanel.Controls.SetChildIndex(this.txtEndRange, 0);
            this.topPanel.Controls.SetChildIndex(this.lblPrefix, 0);
            this.topPanel.Controls.SetChildIndex(this.lblFrom, 0);
            this.topPanel.Controls.SetChildIndex(this.lblTo, 0);
            this.topPanel.Controls.SetChildIndex(this.txtDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.all, 0);
            this.topPanel.Controls.SetChildIndex(this.lblDescription, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 275);
            this.gridPanel.Size = new Size(783, 278);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(704, 0);
            this.rightPanel.Size = new Size(79, 271);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 118);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(783, 274);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(783, 4);
            // 
            // lblName
            // 
            this.lblName.LabelText = ResourceStrings.GetString2(151115);
            this.lblName.Location = new Point(13, 83);
            this.lblName.Name = ResourceStrings.GetString2(183287);
            this.lblName.BadgeVisible = true;
            this.lblName.Size = new Size(48, 17);
            this.lblName.TabIndex = 25;
            this.lblName.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Format = TextFormat.Text;
            this.txtName.Location = new Point(104, 80);
            this.txtName.Name = ResourceStrings.GetString2(312995);
            this.txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtName.SaveLiteral = true;
            this.txtName.Size = new Size(569, 20);
            this.txtName.TabIndex = 0;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Enabled = false;
            this.txtPrefix.Format = TextFormat.Text;
            this.txtPrefix.Location = new Point(104, 38);
            this.txtPrefix.Name = ResourceStrings.GetString2(313010);
            this.txtPrefix.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtPrefix.SaveLiteral = true;
            this.txtPrefix.Size = new Size(149, 20);
            this.txtPrefix.TabIndex = 26;
            // 
            // txtStartRange
            // 
            this.txtStartRange.Enabled = false;
            this.txtStartRange.Format = TextFormat.Text;
            this.txtStartRange.Location = new Point(323, 37);
            this.txtStartRange.Name = ResourceStrings.GetString2(313029);
            this.txtStartRange.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtStartRange.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            this.txtStartRange.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtStartRange.SaveLiteral = true;
            this.txtStartRange.Size = new Size(149, 20);
            this.txtStartRange.TabIndex = 27;
            // 
            // txtEndRange
            // 
            this.txtEndRange.Enabled = false;
            this.txtEndRange.Format = TextFormat.Text;
            this.txtEndRange.Location = new Point(524, 37);
            this.txtEndRange.Name = ResourceStrings.GetString2(313044);
            this.txtEndRange.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtEndRange.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            this.txtEndRange.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtEndRange.SaveLiteral = true;
            this.txtEndRange.Size = new Size(149, 20);
            this.txtEndRange.TabIndex = 28;
            // 
            // lblPrefix
            // 
            this.lblPrefix.LabelText = ResourceStrings.GetString2(313055);
            this.lblPrefix.Location = new Point(13, 37);
            this.lblPrefix.Name = ResourceStrings.GetString2(147272);
            this.lblPrefix.BadgeVisible = false;
            this.lblPrefix.Size = new Size(62, 20);
            this.lblPrefix.TabIndex = 74;
            this.lblPrefix.TabStop = false;
            // 
            // lblFrom
            // 
            this.lblFrom.LabelText = ResourceStrings.GetString2(153370);
            this.lblFrom.Location = new Point(277, 37);
            this.lblFrom.Name = ResourceStrings.GetString2(158997);
            this.lblFrom.BadgeVisible = false;
            this.lblFrom.Size = new Size(40, 20);
            this.lblFrom.TabIndex = 75;
            this.lblFrom.TabStop = false;
            // 
            // lblTo
            // 
            this.lblTo.LabelText = ResourceStrings.GetString2(153334);
            this.lblTo.Location = new Point(487, 37);
            this.lblTo.Name = ResourceStrings.GetString2(158894);
            this.lblTo.BadgeVisible = false;
            this.lblTo.Size = new Size(31, 20);
            this.lblTo.TabIndex = 76;
            this.lblTo.TabStop = false;
            // 
            // txtDescription
            // 
            this.txtDescription.CharacterCasing = CharacterCasing.Upper;
            this.txtDescription.Location = new Point(104, 106);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = ResourceStrings.GetString2(313068);
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new Size(569, 139);
            this.txtDescription.TabIndex = 78;
            // 
            // all
            // 
            this.all.Location = new Point(104, 13);
            this.all.Name = ResourceStrings.GetString2(313097);
            this.all.Properties.Caption = ResourceStrings.GetString2(313120);
            this.all.Size = new Size(75, 19);
            this.all.TabIndex = 79;
            this.all.CheckedChanged += new EventHandler(this.all_CheckedChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.LabelText = ResourceStrings.GetString2(105570);
            this.lblDescription.Location = new Point(13, 106);
            this.lblDescription.Name = ResourceStrings.GetString2(180448);
            this.lblDescription.BadgeVisible = false;
            this.lblDescription.Size = new Size(73, 20);
            this.lblDescription.TabIndex = 80;
            this.lblDescription.TabStop = false;
            // 
            // RoomEditForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(783, 553);
            this.MaximumSize = new Size(817, 3000);
            this.MinimumSize = new Size(817, 615);
            this.Name = ResourceStrings.GetString2(313139);
            this.Text = ResourceStrings.GetString2(313156);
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
            ((ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((ISupportInitialize)(this.txtPrefix.Properties)).EndInit();
            ((ISupportInitialize)(this.txtStartRange.Properties)).EndInit();
            ((ISupportInitialize)(this.txtEndRange.Properties)).EndInit();
            ((ISupportInitialize)(this.all.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
