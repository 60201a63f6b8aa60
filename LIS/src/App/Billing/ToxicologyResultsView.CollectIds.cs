/*
 * Saves a batch of order result entities in three stages: changed result items, then updated
 * results, then internal comments. A progress description is shown before each stage, and any
 * failed save stops the method with an alert and an empty result. Once all three succeed, reflex
 * processing runs on the batch when the ApplyReflexRules preference is on, and one group id per
 * entity is returned.
 */
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {

        private async Task<IEnumerable<int>> CollectIdsAsync(IEnumerable<OrderResultEntity> Comments)
        {
            // Materialized once so every later SelectMany walks the same list instead of
            // re-enumerating the caller's sequence.
            List<OrderResultEntity> comments = Comments.ToList();
            if (!comments.Any())
            {
                // Empty input saves nothing and shows no progress text.
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397077));
            // Kept in a variable because these items are added to both the first and the second
            // save.
            List<ResultToxicology> ruleItems = comments.SelectMany(DelegateCache.Instance.GetChangedRatioResults).ToList();
            // Union drops items present in both sources, by the type's equality, so each is saved
            // once; only items with a change go through.
            List<ResultToxicology> changedResults = comments.SelectMany(DelegateCache.Instance.GetResultItems)
                .Union<EditableResult>(ruleItems)
                .Cast<ResultToxicology>()
                .Where(DelegateCache.Instance.HasAnyChange)
                .ToList();

            // A failed stage returns at once, so later stages never run; nothing saved earlier is
            // undone here.
            if (!await SaveData(changedResults))
            {
                MessageDialogs.ShowMessage(Resources.ResultEntryAlertRunSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397100));
            List<ResultToxicology> updatedResults = comments.SelectMany(DelegateCache.Instance.SelectResults)
                .Cast<ResultToxicology>()
                .Where(DelegateCache.Instance.IsUpdatedWithResult)
                .ToList();
            // Rule items are added even if IsUpdatedWithResult would exclude them.
            updatedResults = updatedResults.Union(ruleItems).ToList();

            if (!await SaveValidRunData(updatedResults))
            {
                MessageDialogs.ShowMessage(Resources.ResultEntryAlertResultSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397129));
            List<OrderInternalCommentDTO> internalComments = comments.SelectMany(DelegateCache.Instance.SelectInternalComments).ToList();

            if (!await SaveInternalComment(internalComments))
            {
                MessageDialogs.ShowMessage(Resources.ResultEntryAlertInternalCommentSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397178));
            if (Preferences.ApplyReflexRules)
            {
                await ProcessOrderDataAsync(comments);
            }

            // Deferred Select: the ids are read when the caller enumerates, one per entity,
            // duplicates kept.
            return comments.Select(DelegateCache.Instance.GetResultGroupId);
        }
    }
}
