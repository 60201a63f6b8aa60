/*
 * Applies one result value and the comment text to the selected grid rows, saves them on a
 * background task, then clears the inputs and refreshes the grid. The current review status
 * decides which editor supplies the value. A static factory builds the form and awaits loading its
 * results before handing it back.
 */
namespace App.Billing;

using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress;
using DevExpress.XtraEditors;
using AutoMapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;

internal partial class ResultEntryForm : ResultEntryForm3
{
    private async void HandleCommentsChanged()
    {
        string result;
        // Rejected and Final both read the combo box, and a null EditValue becomes an empty
        // string.
        switch (currentState)
        {
            case ReviewStatus.Approved:
                result = orderTextEdit.Text.Trim();
                break;
            case ReviewStatus.Rejected:
            case ReviewStatus.Final:
                result = orderComboBox.EditValue?.ToString().Trim() ?? string.Empty;
                break;
            case ReviewStatus.Corrected:
                result = commentMemo.Text.Trim();
                break;
            case ReviewStatus.Cancelled:
                result = numericEdit.Text.Trim();
                break;
            default:
                // Other statuses return before any row is changed or saved.
                return;
        }
        List<TestResultItem> resultsToSave = ResultData.GetSelectedRowObjects<TestResultItem>().ToList();
        foreach (TestResultItem item in resultsToSave)
        {
            item.Result = result;
            // Every selected row gets the same result and comments, replacing what it held.
            item.Comments = commentPanel.CommentsText.Trim();
        }
        await Task.Run(delegate
        {
            SaveResults(resultsToSave);
        }, CancelSource.Token);
        // Runs only after the save finishes; a cancelled token or a failed save makes the await
        // throw and skips these steps.
        ResetInputs();
        ResultData.RefreshGrid();
        ResultData.UpdateSelection(true);
    }

    internal static async Task<ResultEntryForm> CreateAsync(IEnumerable<int> orderIds, IEnumerable<int> testIds, IEnumerable<int> groupIds, SelectionOptions options)
    {
        ResultEntryForm form = new ResultEntryForm(options);
        // Null test or group id lists become empty sequences; order ids are passed as given.
        await form.LoadResultsAsync(orderIds, testIds ?? Enumerable.Empty<int>(), groupIds ?? Enumerable.Empty<int>());
        return form;
    }
}
