/*
 * Edits gender identity records by copying a code and a name between two text boxes and a
 * GenderIdentityModel. The constructor builds the controls and then calls LoadEntities with
 * ConfigureEditor as a callback. ConfigureEditor registers the form's handlers with the editor and
 * binds both boxes to the model, and ConfigureGrid defines the grid's three columns.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using System;
using System.Windows.Forms;

namespace App.Billing
{
	[Area(typeof(LocaleEntry17))]
	internal partial class GenderIdentityEditForm : EntityEditForm
	{
		public GenderIdentityEditForm()
		{
			InitializeComponent();
			// ConfigureEditor refers to txtCode and txtName, so InitializeComponent must run first
			// to create them.
			ConfigEntryControls();
		}

		private void ConfigEntryControls()
		{
			LoadEntities<GenderIdentityDTO, GenderIdentityModel, GenderIdentityViewModel>(ConfigureEditor, null, false, true);
		}

		private void DisplayValueFromDto(GenderIdentityModel dto)
		{
			txtCode.Text = dto.Code;
			txtName.Text = dto.Name;
		}

		private void UpdateDtoFromDisplayValue(GenderIdentityModel dto, Boolean getValue) 
		{ 
			// Trimming stores a code typed as " F1 " as "F1".
			dto.Code = txtCode.Text.Trim();
			dto.Name = txtName.Text.Trim();
		}

		private void ValidateControlValue(ValidationState errors)
		{
			// After trimming, whitespace-only input such as "   " counts as empty and flags the
			// field, and the ?. handles a null Text. This method only ever sets HasErrors to true,
			// so an error set earlier remains.
			if (string.IsNullOrEmpty(txtCode.Text?.Trim()))
			{
				SetFieldError(txtCode, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
				errors.HasErrors = true;
			}

			if (string.IsNullOrEmpty(txtName.Text?.Trim()))
			{
				SetFieldError(txtName, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
				errors.HasErrors = true;
			}
		}
		
		private void ResetForm(object obj, EventArgs e) 
		{
			txtCode.ClearText();
			txtName.ClearText();
		}

		private void ConfigureEditor(EntityEditor2<GenderIdentityDTO, GenderIdentityModel, GenderIdentityViewModel> editor)
		{
			// Only txtCode is passed as a search control.
			editor.AddSearchControls(new Control[] { txtCode })
				.AddSaved(DisplayValueFromDto)
				.AddValueChanged(UpdateDtoFromDisplayValue)
				.AddValidating(ResetForm, true)
				.AddLoaded(ValidateControlValue)
				.BindControl<string, MaskedTextEditor>(model => model.Code, txtCode, editorControl => editorControl.Text, (Func<MaskedTextEditor, bool>)null)
				.BindControl<string, MaskedTextEditor>(model => model.Name, txtName, editorControl => editorControl.Text, (Func<MaskedTextEditor, bool>)null)
				.AddGridLoaded(ConfigureGrid);
		}

		private static void ConfigureGrid(EntityGridController<GenderIdentityDTO, GenderIdentityViewModel> grid)
		{
			// Only the status column gets a caption, taken from the resource strings.
			grid.WithMultiSelect(true)
				.AddColumn<string>(view => view.Code, null, null, null, null, false, Priority2.None, null, false)
				.AddColumn<string>(view => view.Name, null, null, null, null, false, Priority2.None, null, false)
				.AddColumn<string>(view => view.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
		}
	}
}
