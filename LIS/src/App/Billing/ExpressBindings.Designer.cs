#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.MasterFiles.PatientForTesting;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;

#endregion

namespace App.Billing
{
	internal partial class ExpressBindings : EntityEditForm
	{
		private void LoadPatientInternalComments(object sender, EventArgs e)
		{
			if (!RowLimit.HasValue)
			{
				return;
			}

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
				ResourceStrings.GetString2(112063), false, false, ParentFormState.Locked);
			var providerService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
			if (providerService == null)
			{
				throw new InvalidOperationException();
			}

			var patient = providerService.Create().GetRepository<Patient>().GetById(RowLimit.Value);
			var internalComments = patient.InternalComments
				.OrderBy(Accessors.Instance.GetCommentDate)
				.ToList();
			commentService.ClearComments();
			commentService.SetComments<PatientInternalComment>(internalComments, false);
			commentService.SetField(ResourceStrings.GetString2(304687), patient.RequisitionsComment);
			commentService.SetField(ResourceStrings.GetString2(281691), patient.OrderEntryAlert);
			commentService.SetField(ResourceStrings.GetString2(304726), patient.StatementsComment);
			commentService.SetField(ResourceStrings.GetString2(304761), patient.InvoicesComment);
			commentService.SetField(ResourceStrings.GetString2(281722), patient.OtherComment);
			commentService.RefreshBadge();
			SplashHelper.CloseSplash(true);
		}

		private void ValidateRequiredFields(ValidationState validationState)
		{
			var setting = SettingsStore.LoadSetting<PatientSetting>();
			if (setting == null)
			{
				setting = new PatientSetting();
			}

			if (string.IsNullOrWhiteSpace(firstNameEdit.Text))
			{
				SetFieldError(firstNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			if (string.IsNullOrWhiteSpace(lastNameEdit.Text))
			{
				SetFieldError(lastNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			if (!clientLookup.SelectedId.HasValue)
			{
				SetFieldError(clientLookup, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			if (requireSecondaryClient && !generateCodeButton.SelectedId.HasValue)
			{
				SetFieldError(generateCodeButton, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			if (setting.Gender && (genderCombo.SelectedItem == null || genderCombo.SelectedIndex == 0))
			{
				SetFieldError(genderCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			if (setting.Address && addressControl.Validate() == AccessFlags.Read)
			{
				validationState.HasErrors = true;
			}

			if (setting.Phone && string.IsNullOrWhiteSpace(phoneEdit.Text))
			{
				SetFieldError(phoneEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			if (setting.Email && string.IsNullOrWhiteSpace(emailEdit.Text))
			{
				SetFieldError(emailEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			if (setting.BirthDate && !birthDateControl.Value.HasValue)
			{
				SetFieldError(birthDateControl, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			if (setting.PrimaryPhysician && !physicianLookup.SelectedId.HasValue)
			{
				SetFieldError(physicianLookup, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}

			var client = clientLookup.CurrentDataObject as ClientDTO;
			if (client != null && !client.Active)
			{
				SetFieldError(clientLookup, ReviewStage.Submitted, Resources.ClientInactive, ErrorIconAlignment.MiddleRight);
				validationState.HasErrors = true;
			}
		}

		private void ResetForm(object sender, EventArgs e)
		{
			if (Source != CommentPermissions.Delete)
			{
				patientNameEdit.Clear();
				patientNameEdit.Text = GenerateReferenceCode();
			}

			lastNameEdit.Clear();
			firstNameEdit.Clear();
			middleNameEdit.Clear();
			suffixEdit.Clear();
			birthDateControl.Clear();
			genderCombo.EditValue = null;
			raceCombo.EditValue = null;
			addressEdit.Clear();
			ethnicityCombo.EditValue = null;
			stateCombo.EditValue = null;
			phoneEdit.Clear();
			faxEdit.Clear();
			cityEdit.Clear();
			emailEdit.Clear();
			streetEdit.Clear();
			occupationEdit.Clear();
			addressControl.ClearAll();
			zipEdit.Clear();
			allPhysiciansCheck.Checked = false;
			printCheck.Checked = false;
			printCheck.Enabled = false;
			isSuppressingCheckEvents = true;
			allowGrayedCheck.Checked = false;
			isSuppressingCheckEvents = false;
			clientLookup.SelectedId = null;
			countyLookup.EditValue = null;
			countyLookup.Enabled = false;
			pendingClientId = null;
			generateCodeButton.SelectedId = null;
			generateCodeButton.Enabled = false;
			physicianLookup.SelectedId = null;
			guarantorLookup.SelectedId = null;
			referringLookup.SelectedId = null;
			responsiblePartyControl.ClearAll();
			commentService.ClearComments();
			diagnosisButton.ShowUIManager(false);
			addQuantityButton.ShowUIManager(false);
			saveStage = 0;
		}

		private void OnPatientDetailsValidating(EntityCancelEventData<PatientDetails> e)
		{
		}

		private void OnPatientDetailsValidated(EntityCancelRequestData<PatientDetails> e)
		{
		}

		private bool CheckDuplicateSsn(PatientDetails patientDetails)
		{
			if (!string.IsNullOrEmpty(patientDetails.SSN))
			{
				using (var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
				{
					var existingPatientId =
						patientService.HasPatientSocialSecurityNumber(patientDetails.SSN);
					if (existingPatientId > 0 && RowLimit != existingPatientId)
					{
						if (MessageDialogs.ShowMessage(
							    Resources.PatientSnnMatch,
							    null,
							    ResourceStrings.GetString2(304792),
							    null,
							    ReviewStage.Submitted,
							    MessageBoxButtons.YesNo,
							    "",
							    this,
							    SwitchState.Off) == DialogResult.Yes)
						{
							SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
								ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
							using (var existingPatientForm = new ExpressBindings(p => p.Id == existingPatientId.Value))
							{
								SplashHelper.CloseSplash(true);
								WinFormsHelpers.ShowDialogTracked(existingPatientForm, this);
							}
						}

						return true;
					}
				}
			}

			return false;
		}

		private void ApplyPatientDetails(PatientDetails patientDetails)
		{
		}

		private void EnsureInternalCommentsInitialized(PatientDTO patientDto)
		{
			var comments = new List<PatientInternalCommentDTO>();
			if (patientDto.InternalComments == null)
			{
				patientDto.InternalComments = comments;
			}
		}

		private void AssignResponsibleParties(PatientDTO patientDto)
		{
			patientDto.Contacts = new List<ResponsiblePartyContactDTO>();
			patientDto.Attorney = new List<ResponsiblePartyAttorneyDTO>();
			var responsiblePartyContacts = new List<ResponsiblePartyContactDTO>();
			var responsiblePartyAttorneys = new List<ResponsiblePartyAttorneyDTO>();
			var responsibleParties = responsiblePartyControl.AllEntities.ToArray();
			for (var index = 0; index < responsiblePartyControl.AllEntities.Count(); index++)
			{
				if (responsibleParties[index].Type == ResponsiblePartyType.ResponsibleParty)
				{
					var patientContact = new ResponsiblePartyContactDTO
					{
						PatientId = patientDto.Id,
						ContactId = responsibleParties[index].Id,
						Order = index,
						Active = responsibleParties[index].Active
					};
					responsiblePartyContacts.Add(patientContact);
				}
				else
				{
					var patientAttorney = new ResponsiblePartyAttorneyDTO
					{
						PatientId = patientDto.Id,
						AttorneyId = responsibleParties[index].Id,
						Order = index,
						Active = responsibleParties[index].Active
					};
					responsiblePartyAttorneys.Add(patientAttorney);
				}
			}

			patientDto.Contacts = responsiblePartyContacts;
			patientDto.Attorney = responsiblePartyAttorneys;
		}
	}
}
