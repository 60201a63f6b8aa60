/*
 * Reloads result rows for a set of orders and saves edited results in stages. ReloadOrdersAsync
 * removes ratio-order rows and reloads results between BeginUpdate and EndUpdate, passing the
 * current selection and filter. SaveOrdersAsync runs four stages in order: test runs, result
 * confirmation, internal comments, then optional reflex processing, updating the splash text
 * before each. The first failed stage shows a message and returns no ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace App.Billing{
internal partial
class ResultEntryForm2:ResultEntryForm3{private
async Task ReloadOrdersAsync(IList<int> orderIds)
{List<int> distinctIds=orderIds.Distinct().ToList();
OrderData.BeginUpdate();
OrderData.RemoveRows<RatioOrderResult>();
foreach(var orderId in distinctIds)
foreach(var order in OrderDataSource.Where((m)=>m.Id==orderId).ToList()){var
canEdit=CanEditOrder(order);}
// Selected and filtered ids are materialized so the load receives a fixed snapshot of them.
await LoadResultsAsync(distinctIds,SelectedIds.ToList(),FilteredIds.ToList());
OrderData.EndUpdate();}
private async
Task<IEnumerable<int>>SaveOrdersAsync(IEnumerable<RatioOrderResult> sourceItems)
{var
items=sourceItems.ToList();
// Empty input returns at once, with no splash text or dialogs.
if(items.Any()==false){return
Enumerable.Empty<int>();}
SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description,ResourceStrings.GetString2(397077));
var
ratioResults=items.SelectMany(item=>item.RatioResults).ToList();
// Union drops results that compare equal, so a ratio result that is also an entered result is
// saved once.
var
changedResults=items.SelectMany(item=>item.Results).Union(ratioResults).Cast<ResultStandardItem>().Where(result=>result.HasChanges).ToList();
if((await
SaveTestRunsAsync(changedResults)==false)){MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryAlertRunSaveFailed,ReviewStage.Draft,MessageBoxButtons.OK,string.Empty,this);return
Enumerable.Empty<int>();}
SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description,ResourceStrings.GetString2(397100));
// Only entered results flagged Updated are confirmed. Ratio results are always added, whether or
// not they changed.
var
confirmedResults=items.SelectMany(item=>item.Results).Cast<ResultStandardItem>().Where(result=>result.Updated).ToList();
// Grouping by OrderId and TestId keeps the first result for each pair, so an Updated entered
// result is kept over a ratio result for the same order and test.
confirmedResults=confirmedResults.Concat(ratioResults).GroupBy(result=>new{result.OrderId,result.TestId}).Select(group=>group.First()).ToList();
if((await
ConfirmResultsAsync(confirmedResults)==false))
{MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryAlertResultSaveFailed,ReviewStage.Draft,MessageBoxButtons.OK,string.Empty,this);return
Enumerable.Empty<int>();}
SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description,ResourceStrings.GetString2(397129));
var
comments=items.SelectMany(item=>item.InternalComments).ToList();
if((await
SaveCommentsAsync(comments)==false)){MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryAlertInternalCommentSaveFailed,ReviewStage.Draft,MessageBoxButtons.OK,string.Empty,this);return
Enumerable.Empty<int>();}
SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description,ResourceStrings.GetString2(397178));
if(Preferences.ApplyReflexRules){await
ProcessOrderDataAsync(items);}
// Every input order id is returned, whether or not anything in it changed.
return
items.Select((m)=>m.Id);}}}
