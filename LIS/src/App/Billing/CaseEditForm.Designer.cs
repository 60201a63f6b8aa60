using System.Linq;

namespace App.Billing
{
    partial class CaseEditForm
    {
        private void ApplyCaseChanges(global::MIVITIX.Core.Domain.Data.Entities.Common.Cases.Case caseEntity, bool isNew)
        {
            var formDto = ApplyFormToCase(new MIVITIX.Core.DataTransferObjects.Common.Cases.CaseDTO());

            if (isNew)
            {
                caseEntity.CreatedById = UserAuthenticator.Instance.CurrentUser?.Id;
                caseEntity.CreationDate = global::System.DateTime.UtcNow;
            }

            caseEntity.Status = formDto.Status;
            caseEntity.Priority = formDto.Priority;
            caseEntity.HoldResult = formDto.HoldResult;
            caseEntity.HoldBilling = formDto.HoldBilling;
            caseEntity.UpdatedDate = global::System.DateTime.UtcNow;
            caseEntity.AssigneeId = formDto.AssigneeId;
            caseEntity.CaseCategoryId = formDto.CaseCategoryId;
            caseEntity.CaseSubcategoryId = formDto.CaseSubcategoryId;
            caseEntity.Subject = formDto.Subject;
            caseEntity.ClientId = formDto.ClientId;
            caseEntity.Description = formDto.Description;

            if (additionalInfoTab != null)
            {
                formDto = additionalInfoTab.GetInfo(formDto);
                caseEntity.CallerName = formDto.CallerName;
                caseEntity.Phone = formDto.Phone;
                caseEntity.Fax = formDto.Fax;
                caseEntity.Email = formDto.Email;
                caseEntity.OthersPhones = formDto.OthersPhones;
            }

            if (commentsTab != null)
            {
                formDto = commentsTab.GetInfo(formDto);
            }

            editedCase = formDto;
        }

        private void ResetTabs(object sender, global::System.EventArgs e)
        {
            tabControl.SelectedTabPageIndex = 0;
            ResetForm();

            (additionalInfoTab as global::System.ComponentModel.IComponent)?.Dispose();
            additionalInfoTab = null;
            (commentsTab as global::System.ComponentModel.IComponent)?.Dispose();
            commentsTab = null;
            caseDto = null;
            editedCase = null;

            patientButton.SelectedAmount = 0;
            physicianButton.SelectedAmount = 0;
            quantityButton12.SelectedAmount = 0;
            destinationButton.SelectedAmount = 0;
            findEditOrderButton.SelectedAmount = 0;
            quantityButton08.SelectedAmount = 0;
            quantityButton07.SelectedAmount = 0;
            quantityButton06.SelectedAmount = 0;
            findEditButton.SelectedAmount = 0;
            attachmentButton.SelectedAmount = 0;
            quantityButton10.SelectedAmount = 0;
            quantityButton10.SelectedAmount = 0;
            lotButton.SelectedAmount = 0;
            controlsButton.SelectedAmount = 0;
        }

        private void ValidateRequiredFields(ValidationState validationState)
        {
            if (primaryComboBox.EditValue == null || string.IsNullOrEmpty(((global::System.Object)primaryComboBox.EditValue).ToString().Trim()))
            {
                SetFieldError(primaryComboBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, global::System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            if (priorityCombo.EditValue == null || string.IsNullOrEmpty(((global::System.Object)priorityCombo.EditValue).ToString().Trim()))
            {
                SetFieldError(priorityCombo, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, global::System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            if (assigneeLookup.SelectedId == null)
            {
                SetFieldError(assigneeLookup, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, global::System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            if (string.IsNullOrEmpty(detailEditThree.Text))
            {
                SetFieldError(detailEditThree, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, global::System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(commentPanel.PlaneText))
            {
                SetFieldError(commentPanel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, global::System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }
        }

        private void UpdateCaseRelations(global::MIVITIX.Core.Domain.Data.Entities.Common.Cases.Case caseEntity)
        {
            caseService.UpdateBaseCaseRelations(caseEntity.Id, editedCase);
        }

        private void EnableTabs(object sender, global::System.EventArgs e)
        {
            SetButtonsVisibility(true);
        }

        private void DisableTabs(object sender, global::System.EventArgs e)
        {
            SetButtonsVisibility(false);
        }

        private void OnTabPageChanged(object sender, global::DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

            switch (tabControl.SelectedTabPageIndex)
            {
                case 1:
                    {
                        if (additionalInfoTab == null)
                        {
                            additionalInfoTab = BuildAdditionalInfoTab(commentsPage);
                            additionalInfoTab.ShareChanged += OnShareChanged;

                            if (caseDto != null)
                            {
                                additionalInfoTab.SetInfo(caseDto);
                            }
                        }

                        additionalInfoTab.UpdateHeader(BuildHeaderViewModel());
                        break;
                    }
                case 2:
                    {
                        if (commentsTab == null)
                        {
                            commentsTab = BuildCommentsTab(additionalInfoPage2);

                            if (caseDto != null)
                            {
                                commentsTab.SetInfo(caseDto);
                            }
                        }

                        break;
                    }
            }

            SplashHelper.CloseSplash(true);
        }

        private void OnRefreshRequested(object sender, global::System.EventArgs e)
        {
            ApplyStatusFilter(null, new global::System.EventArgs());
        }

        private void PrintCaseReport(global::System.Collections.Generic.Dictionary<string, object> parameters)
        {
            var selectedIds = reportGrid.SelectedIds.ToList();

            if (!selectedIds.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

            var reportForm = ReportFactory.Instance.CreateReport(
                                                                                            selectedIds,
                                                                                            MIVITIX.Core.Shared.Enums.ReportTypeEnum.CaseSamplingReport,
                                                                                            MIVITIX.Core.Shared.Enums.ReportFormat.Preview,
                                                                                            null,
                                                                                            null,
                                                                                            null
                                                                                        );

            using (reportForm)
            {
                reportForm.BringToFront();
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(reportForm, ParentForm);
            }
            SplashHelper.CloseSplash(true);
        }
    }
}
