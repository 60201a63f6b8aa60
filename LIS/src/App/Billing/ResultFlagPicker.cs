/*
 * A modal picker that offers every ResultFlagMicro value in a drop-down and hands the choice back
 * through Flag. The constructor builds the controls, fills the list with each enum value paired
 * with its display text, and wires the two buttons. Save sets Flag from the selection and ends the
 * dialog with OK, while Cancel ends it with Cancel and leaves Flag unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

/// <summary>
/// Returns the chosen flag through Flag; callers read it only after DialogResult is OK.
/// </summary>
internal class ResultFlagPicker : ScannerForm {

	private ResultFlagMicro _flag;
	private IContainer components;
	private LabeledStatusBox lbl_Flag;
	private ComboBoxEdit com_Flags;
	private SimpleButton btn_cancel;
	private SimpleButton btn_save;

	public ResultFlagPicker()
	{
		InitializeComponent();
		// Initialize must follow InitializeComponent, because LoadFlags and the button wiring use
		// controls that it creates.
		Initialize();
	}

	public ResultFlagMicro Flag
	{
		get => _flag;
		set => _flag = value;
	}

	private void Initialize()
	{
		LoadFlags();

		btn_save.Click += OnSaveClick;
		btn_cancel.Click += OnCancelClick;
	}

	private void LoadFlags()
	{
		// Each item keeps the enum value beside its display text, so OnSaveClick casts Value back
		// instead of parsing the shown string.
		var values = Enum.GetValues(typeof(ResultFlagMicro)).Cast<ResultFlagMicro>().Select(flg => new EnumItem(EnumHelper.ValueToString(flg, true), flg)).ToList();

		com_Flags.Properties.CharacterCasing = CharacterCasing.Upper;
		// Hiding the text editor limits the choice to listed items, so the selected item is always
		// an EnumItem or null.
		com_Flags.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
		com_Flags.Properties.Items.AddRange(values);
	}

	private void OnSaveClick(object sender, EventArgs e)
	{
		var selectedFlagItem = com_Flags.SelectedItem as EnumItem;
		// With no selection, saving yields Nothing rather than keeping the previous Flag.
		Flag = selectedFlagItem is not null ? (ResultFlagMicro)selectedFlagItem.Value : ResultFlagMicro.Nothing;

		DialogResult = DialogResult.OK;
	}

	private void OnCancelClick(object sender, EventArgs e) => DialogResult = DialogResult.Cancel;

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Only managed components are disposed here; the base form disposes its own controls.
			if (components is not null) components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		var resources = new ComponentResourceManager(typeof(ResultFlagPicker));
		lbl_Flag = new LabeledStatusBox();
		com_Flags = new ComboBoxEdit();
		btn_cancel = new SimpleButton();
		btn_save = new SimpleButton();
		((ISupportInitialize)RequiredErrorProvider).BeginInit();
		((ISupportInitialize)RecommendedErrorProvider).BeginInit();
		((ISupportInitialize)HeaderPanel).BeginInit();
		((ISupportInitialize)com_Flags.Properties).BeginInit();
		SuspendLayout();
		HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
		HeaderPanel.Appearance.Options.UseBackColor = true;
		HeaderPanel.Size = new Size(329, 4);
		lbl_Flag.LabelText = ResourceStrings.GetString2(145293);
		lbl_Flag.Location = new Point(0, 16);
		lbl_Flag.Name = ResourceStrings.GetString2(136498);
		lbl_Flag.BadgeVisible = false;
		lbl_Flag.Size = new Size(36, 26);
		lbl_Flag.TabIndex = 1;
		lbl_Flag.TabStop = false;
		lbl_Flag.LabelUseMnemonic = false;
		com_Flags.Location = new Point(42, 13);
		com_Flags.Name = ResourceStrings.GetString2(247516);
		com_Flags.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
		com_Flags.Size = new Size(287, 20);
		com_Flags.TabIndex = 2;
		btn_cancel.ImageOptions.Image = Resources.cancel_oclimg16;
		btn_cancel.Location = new Point(254, 50);
		btn_cancel.Name = ResourceStrings.GetString2(106276);
		btn_cancel.Size = new Size(75, 23);
		btn_cancel.TabIndex = 3;
		btn_cancel.Text = ResourceStrings.GetString2(106295);
		btn_save.ImageOptions.Image = Resources.save_oclimg16;
		btn_save.Location = new Point(173, 50);
		btn_save.Name = ResourceStrings.GetString2(106261);
		btn_save.Size = new Size(75, 23);
		btn_save.TabIndex = 4;
		btn_save.Text = ResourceStrings.GetString2(69289);
		Appearance.BackColor = Color.White;
		Appearance.ForeColor = Color.Black;
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		Appearance.Options.UseTextOptions = true;
		Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(329, 78);
		Controls.Add(btn_save);
		Controls.Add(btn_cancel);
		Controls.Add(com_Flags);
		Controls.Add(lbl_Flag);
		IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(251070));
		IconOptions.ShowIcon = false;
		MaximumSize = new Size(363, 140);
		MinimumSize = new Size(363, 140);
		Name = ResourceStrings.GetString2(251145);
		Text = ResourceStrings.GetString2(251145);
		Controls.SetChildIndex(HeaderPanel, 0);
		Controls.SetChildIndex(lbl_Flag, 0);
		Controls.SetChildIndex(com_Flags, 0);
		Controls.SetChildIndex(btn_cancel, 0);
		Controls.SetChildIndex(btn_save, 0);
		((ISupportInitialize)RequiredErrorProvider).EndInit();
		((ISupportInitialize)RecommendedErrorProvider).EndInit();
		((ISupportInitialize)HeaderPanel).EndInit();
		((ISupportInitialize)com_Flags.Properties).EndInit();
		ResumeLayout(false);
	}

}
