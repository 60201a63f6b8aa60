/*
 * Checks toxicology result runs on the results form before they are saved, either as a batch or
 * one run at a time. FilterValidatedEntries and ValidateSingleEntry both map a run to an editable
 * DTO and pass it to ResultToxicologyServices.Validate together with CreateResultSetting, then
 * show one dialog per blocking error. RunPreSaveChecks applies further checks to runs that passed,
 * closing the splash screen before each dialog and reopening it after a confirmation.
 * CollectCriticalInfo gathers critical-result details through a modal form and writes them back
 * onto the run. Several of these checks are switched on or off by Preferences flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        /// <summary>
        /// Joins the warnings that apply to one run into a single text, with a newline only between
        /// two parts. With both flags on and the run both uncommented-critical and unreportable,
        /// the text is the critical-comment message, a newline, then the run's unreportable
        /// message. With only the unreportable case it is that message alone, and with neither it
        /// stays empty.
        /// </summary>
        private string BuildCriticalResultMessage(ResultToxicology result)
        {
            var resultEntryValidationResult = string.Empty;

            if (Preferences.AllowCriticalAdditionalInfo)
            {
                if (result.IsUncommentedCritical)
                {
                    resultEntryValidationResult += Resources.ForceCommentsOfCriticalResults;
                }
            }
            if (Preferences.CheckUnreportableResults)
            {
                if (result.IsUnreportableResult)
                {
                    resultEntryValidationResult += !string.IsNullOrEmpty(resultEntryValidationResult) ? Environment.NewLine + result.UnreportableResultMessage : result.UnreportableResultMessage;
                }
            }

            return resultEntryValidationResult;
        }

        /// <summary>
        /// Maps the verification value to a display label held in form fields. None gives an empty
        /// string and Consistent gives the consistent label. Every other value, including one not
        /// named in the enum, falls to the inconsistent label.
        /// </summary>
        private string GetRxVerificationLabel(ToxicologyRxVerification importToxicologyRxVerification)
        {
            switch (importToxicologyRxVerification)
            {
                case ToxicologyRxVerification.None:
                    return string.Empty;
                case ToxicologyRxVerification.Consistent:
                    return consistentToxicology;
                default:
                    return inconsistentToxicology;
            }
        }

        /// <summary>
        /// Returns the runs of a batch that may go on to saving, or an empty sequence when the
        /// whole batch is stopped. The batch stops silently when any run is locked, and with a
        /// message when any run is an uncommented critical. It also stops when the user answers
        /// anything but Yes to the rerun question. Otherwise each run is validated on its own, and
        /// only runs with an Error-kind entry are left out.
        /// </summary>
        private IEnumerable<ResultToxicology> FilterValidatedEntries(IReadOnlyCollection<ResultToxicology> results)
        {
            if (results.Any(it => it.IsLocked))
            {
                return Enumerable.Empty<ResultToxicology>();
            }

            // An uncommented critical result blocks the batch. A delta check does not block at
            // this point and is left for the pre-save checks.
            if (results.Any(DelegateCache.Instance.IsCriticalUncommented))
            {
                MessageDialogs.ShowMessage(Resources.ForceCommentsOfCriticalResults, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                return Enumerable.Empty<ResultToxicology>();
            }
            else if (results.Any(HasMatchingRecord))
            {
                // The question is asked once for the whole batch, not once per matching run.
                // Declining it drops every run, including runs that do not match.
                if (MessageDialogs.ShowMessage(() => Resources.InterfaceResultUpdateRunConfirmationQuestion, ReviewStage.Rejected, MessageBoxButtons.YesNo, string.Empty, this) != DialogResult.Yes)
                {
                    return Enumerable.Empty<ResultToxicology>();
                }
            }

            var processibleResults = new List<ResultToxicology>();
            // Keyed by run Id, so each held-back run keeps its own validation result for the
            // messages below.
            var resultEntryValidationResults = new Dictionary<int, ResultEntryValidationResult>();
            foreach (var result in results)
            {
                var resultEntryValidationResult = ResultToxicologyServices.Validate(LISMapper.Instance.Mapper.Map<ResultToxicology, ResultToxicologyEditableDTO>(result),
                    result.Result, CreateResultSetting());

                // A run is held back when any one of its errors is of kind Error. A run with
                // only Critical or AutoVerification errors still counts as processible.
                if (resultEntryValidationResult.HasErrors && resultEntryValidationResult.Errors.Any(it => it.Item1 == ResultEntryValidationResult.ResultEntryValidationError.Error))
                {
                    resultEntryValidationResults[result.Id] = resultEntryValidationResult;
                    continue;
                }

                processibleResults.Add(result);
            }

            if (!resultEntryValidationResults.Any())
            {
                return processibleResults;
            }

            // Messages are shown only for held-back runs: one dialog per Error entry, nothing for
            // Critical or AutoVerification entries, and a generic message for any other kind. The
            // runs that passed are returned whatever is shown here.
            foreach (var validationResult in resultEntryValidationResults)
            {
                foreach (var error in validationResult.Value.Errors)
                {
                    // The keys were taken from this same batch, so a match is expected. A key with
                    // no match is skipped without a dialog.
                    var run = results.FirstOrDefault(it => it.Id == validationResult.Key);
                    if (run == null)
                    {
                        continue;
                    }

                    // The caption is filled with the run's order code, run number and test code,
                    // in that order.
                    var caption = string.Format(ResourceStrings.GetString2(214144), run.OrderCode, run.RunNumber, run.Test.Code);
                    switch (error.Item1)
                    {
                        case ResultEntryValidationResult.ResultEntryValidationError.Error:
                            {
                                MessageDialogs.ShowMessage(error.Item2, ReviewStage.Submitted, MessageBoxButtons.OK, caption, this);
                                break;
                            }
                        case ResultEntryValidationResult.ResultEntryValidationError.CriticalResult:
                        case ResultEntryValidationResult.ResultEntryValidationError.AutoVerification:
                            {
                                break;
                            }
                        default:
                            {
                                MessageDialogs.ShowMessage(ResourceStrings.GetString2(214213), ReviewStage.Submitted, MessageBoxButtons.OK, caption, this);
                                break;
                            }
                    }
                }
            }

            return processibleResults;
        }

        /// <summary>
        /// Validates one run and returns whether it may be saved. Locked or inactive runs are
        /// refused without a message. Unlike the batch path, a critical result here opens the
        /// additional-info form instead of blocking.
        /// </summary>
        private bool ValidateSingleEntry(ResultToxicology entry)
        {
            if (entry.IsLocked || !entry.Active)
            {
                return false;
            }

            // Looks through the loaded orders with the same order code for the first result of the
            // same test. If any of those belongs to a different run number, the user must answer
            // Yes before the run is validated.
            if (comments.Where(order => order.Code == entry.OrderCode)
                    .Select(order => order.Results.FirstOrDefault(it => it.Test.Code == entry.Test.Code))
                    .Where(it => it != null)
                    .Cast<ResultToxicology>()
                    .ToList()
                    .Any(other => other.RunNumber != entry.RunNumber))
            {
                if (MessageDialogs.ShowMessage(() => Resources.InterfaceResultUpdateRunConfirmationQuestion, ReviewStage.Rejected, MessageBoxButtons.YesNo, string.Empty, this) != DialogResult.Yes)
                {
                    return false;
                }
            }

            var resultEntryValidationResult = ResultToxicologyServices.Validate(LISMapper.Instance.Mapper.Map<ResultToxicology, ResultToxicologyEditableDTO>(entry),
                entry.Result, CreateResultSetting());

            if (!resultEntryValidationResult.HasErrors)
            {
                return true;
            }

            // Errors are handled in their listed order. The first Error or unknown kind ends the
            // method with false, so any later entries are not shown. A critical entry listed
            // before an Error still opens the info form before the Error message appears.
            foreach (var error in resultEntryValidationResult.Errors)
            {
                switch (error.Item1)
                {
                    case ResultEntryValidationResult.ResultEntryValidationError.Error:
                        MessageDialogs.ShowMessage(error.Item2, ReviewStage.Submitted, MessageBoxButtons.OK,
                            string.Format(ResourceStrings.GetString2(214144), entry.OrderCode, entry.RunNumber, entry.Test.Code), this);
                        return false;
                    case ResultEntryValidationResult.ResultEntryValidationError.CriticalResult:
                        // Cancelling the critical-info form refuses the run. With the preference
                        // off, the call returns true and the run passes.
                        if (!CollectCriticalInfo(entry))
                        {
                            return false;
                        }
                        break;
                    case ResultEntryValidationResult.ResultEntryValidationError.AutoVerification:
                        break;
                    default:
                        MessageDialogs.ShowMessage(ResourceStrings.GetString2(214213), ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs further checks on runs that already passed validation, updating the splash text
        /// before each step. Returning false means the save should stop. On every false path the
        /// splash has been closed; on success it is either left as it was or reopened.
        /// </summary>
        private bool RunPreSaveChecks(List<ResultToxicology> results)
        {
            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(214240));

            if (Preferences.AllowCriticalAdditionalInfo)
            {
                if (results.Any(it => it.IsUncommentedCritical))
                {
                    // The splash is closed before each dialog in this method and is not reopened
                    // when the answer is a refusal.
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(Resources.ForceCommentsOfCriticalResults, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                    return false;
                }
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(214305));

            if (Preferences.CheckDeltaChecks)
            {
                // Any run with a delta check asks for confirmation. One confirmation covers every
                // flagged run.
                if (results.Any(DelegateCache.Instance.HasDeltaChanges))
                {
                    SplashHelper.CloseSplash(true);

                    // Only Cancel refuses; OK, or any other result, lets the save go on.
                    if (MessageDialogs.ShowMessage(Resources.DeltaFlagAlert, string.Empty,
                            ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295),
                            ReviewStage.Approved, MessageBoxButtons.OKCancel, string.Empty, this,
                            SwitchState.Off) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    // After a confirmation the splash is shown again with the parent form locked,
                    // so the caller continues with a progress display.
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(214371), false, false, ParentFormState.Locked);
                }
            }
            return true;
        }

        /// <summary>
        /// Lets the user complete critical-result details for one run and returns false only when
        /// the form is cancelled. With the preference off, nothing is shown and the run is left
        /// unchanged.
        /// </summary>
        private bool CollectCriticalInfo(ResultToxicology run)
        {
            if (Preferences.AllowCriticalAdditionalInfo)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(214390), false, false, ParentFormState.Locked);

                // The form is pre-filled from the run's current critical data, so earlier answers
                // appear as its starting values.
                var toxicologyResultAdditionalInfo = new ResultAdditionalInfo()
                {
                    SpecimenIntegrity = run.CriticalResultData.SpecimenIntegrity,
                    ConfirmationReason = run.CriticalResultData.ConfirmationReason,
                    ProperlyLabeled = run.CriticalResultData.ProperlyLabeled,
                    Comments = run.CriticalResultData.Comments
                };

                using (var ResultsAdditionalInfoForm = new ResultAdditionalInfoForm(toxicologyResultAdditionalInfo))
                {
                    // The splash shown above covers only the building of the form and is closed
                    // before the modal dialog opens.
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(ResultsAdditionalInfoForm, this) == DialogResult.Cancel)
                        return false;

                    // On confirmation, the run's critical data is replaced by a new object built
                    // from the form rather than edited in place. Its comments text is then also
                    // added to the run as a comment.
                    run.CriticalResultData = new CriticalResultInfoDTO()
                    {
                        SpecimenIntegrity = ResultsAdditionalInfoForm.Info.SpecimenIntegrity,
                        ConfirmationReason = ResultsAdditionalInfoForm.Info.ConfirmationReason,
                        ProperlyLabeled = ResultsAdditionalInfoForm.Info.ProperlyLabeled,
                        Comments = ResultsAdditionalInfoForm.Info.Comments
                    };
                    run.AddComment(run.CriticalResultData.Comments);
                }
            }
            return true;
        }
    }
}
