/*
 * A DevExpress form for entering toxicology results. It loads results for given worksheets, orders
 * and tests through the inherited LoadResultsAsync, and it hands its order and result lists to the
 * base class through overridden data-source properties. CreateAsync builds the form, whose
 * constructor reads the toxicology messages from settings and applies the selection options, and
 * then awaits the load. Saving maps an order and one result to DTOs and posts them to
 * ResultToxicologyServices. On success it maps the DTOs back into the bound objects on the UI
 * thread. Exporting writes the text returned by the service's ExportOrders to a file, and
 * BuildResultFilter joins the checked filter options into one expression.
 */
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Automapper;
using LIS.Express.Controls;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Interfaces.ABSciex;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology;
using System.Collections;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.LIS.Interfaces;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using MIVITIX.LIS.Zebra.Scanners.Services;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry04))]
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        #region Fields
        private readonly Dictionary<string, RepositoryItem> repositoryItems;
        /// <summary>
        /// A thread-safe queue, so strings can be added and taken from different threads without
        /// extra locking.
        /// </summary>
        private readonly ConcurrentQueue<string> pendingBarcodes;
        private BindingList<EditableOrderResult> orders;
        private BindingList<ToxicologyResult2> filteredResults;
        private ReviewStatus currentState;
        private string consistentToxicology;
        private string inconsistentToxicology;
        private bool barcodeReceived;
        private Task pendingSave;
        private bool isDisposed;
        private IContainer components;
        private GroupControl commentGroup;
        private ComboBoxEdit comboBox;
        private SimpleButton saveButton;
        private LabelControl instrumentLabel;
        private TextEdit commentTextEdit;
        private LabelControl commentLabel;
        private FilterHelpIcon commentPanelState;
        private SimpleButton clearButton;
        private LabelControl countLabel;
        protected ExpressCommentPanel CommentPanel;

        /// <summary>
        /// Five entries: the first is empty and the next four come from resource strings.
        /// </summary>
        private readonly string[] statusLabels = new string[]
        {
            String.Empty,
            ResourceStrings.GetString2(6435),
            ResourceStrings.GetString2(6438),
            ResourceStrings.GetString2(6432),
            ResourceStrings.GetString2(6443),
        };

        private readonly string firstToolbarItemName = ResourceStrings.GetString2(216397);
        private readonly string deltaCheckLabel = ResourceStrings.GetString2(213274);
        private readonly string alertHeader = ResourceStrings.GetString2(216434);
        private readonly string fourthToolbarItemName = ResourceStrings.GetString2(216485);
        private readonly string fifthToolbarItemName = ResourceStrings.GetString2(216520);
        private readonly string exportTitle = ResourceStrings.GetString2(213315);
        #endregion

        #region Ctor

        public ToxicologyResultsForm(SelectionOptions options = SelectionOptions.None)
        {
            // Runs first because the lines below set properties on control fields that no code
            // outside InitializeComponent assigns.
            InitializeComponent();
            SearchFilter = OrderSearchFilter.InProcessOrders;
            repositoryItems = new Dictionary<string, RepositoryItem>();
            commentGroup.Enabled = false;
            commentPanelState.TooltipText = Resources.MassResultEntryText;
            SubscriptionScannerEvents = SubscriptionEvent.Barcode | SubscriptionEvent.PnP;
            pendingBarcodes = new ConcurrentQueue<string>();
            // In the designer this returns early, so settings are not read, the option flags are
            // not applied and clearButton is left as built.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            LoadToxicologyMessages();
            HideForFlag(options);
            clearButton.Enabled = false;
        }

        #endregion

        #region Properties

        protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.ResultToxicology;
        /// <summary>
        /// OrderDataSource and ResultDataSource expose the current binding lists to the base class;
        /// SaveToxicologyResult looks up orders through OrderDataSource.
        /// </summary>
        protected override IEnumerable<PatientOrder> OrderDataSource => orders;
        protected override IEnumerable<EditableResult> ResultDataSource => filteredResults;

        #endregion

        #region Methods

        #region Model methods

        public static async Task<ToxicologyResultsForm> CreateAsync(IEnumerable<int> workSheetIds, IEnumerable<int> orderIds = null, IEnumerable<int> testIds = null,
            SelectionOptions options = SelectionOptions.None)
        {
            // Awaiting the delay yields once, so the form is built and loaded in a continuation
            // rather than synchronously in the caller.
            await Task.Delay(1);
            // Null test or worksheet filters become empty sequences, as ResultEntryForm.CreateAsync does.
            ToxicologyResultsForm form = new ToxicologyResultsForm(options);
            // workSheetIds has no null fallback, so ToList would throw ArgumentNullException if it
            // were null.
            await form.LoadResultsAsync(workSheetIds.ToList(), (orderIds ?? Enumerable.Empty<int>()).ToList(), (testIds ?? Enumerable.Empty<int>()).ToList());
            return form;
        }
        #endregion

        #region Component Event Handlers
        private bool CanEditResult(ToxicologyResult2 result)
        {
            // Returns false only when all four checks pass: the result is unlocked, its type is
            // not CTU, its result type is not Instrument and it is not excluded. Any one failing
            // gives true.
            if (!result.IsLocked &&
                result.Type != TestType.CTU &&
                result.ResultType != ResultType.Instrument &&
                !IsExcludedResult(result))
            {
                return false;
            }
            return true;
        }
        private void ClearInputs()
        {
            commentTextEdit.ResetText();
            // An index of -1 leaves the combo box with no selected item.
            comboBox.SelectedIndex = -1;
        }

        private string BuildDeltaCheckText(ToxicologyResult2 result)
        {
            DeltaCheckDTO dtoDeltaCheckDTO = result.DeltaCheck;
            // With no delta check attached, the text is empty rather than null, so callers can
            // concatenate or display it directly.
            if (dtoDeltaCheckDTO == null)
                return string.Empty;
            // The text is resource fragments in fixed order: a direction chosen by IsMore, the
            // delta value with a unit chosen by IsPercent, the day count, and then the alert's
            // plain text, which is added only when it is not empty.
            return ResourceStrings.GetString2(214017) +
                   (dtoDeltaCheckDTO.IsMore ? ResourceStrings.GetString2(214055) : ResourceStrings.GetString2(214046)) +
                   ResourceStrings.GetString2(214064) + string.Format(
                       ResourceStrings.GetString2(214077), dtoDeltaCheckDTO.DeltaValue,
                       (dtoDeltaCheckDTO.IsPercent ? ResourceStrings.GetString2(144177) : ResourceStrings.GetString2(214092))) +
                   string.Format(ResourceStrings.GetString2(214105), dtoDeltaCheckDTO.Days) +
                   (string.IsNullOrEmpty(dtoDeltaCheckDTO.AlertMessagePlainText)
                       ? ""
                       : HtmlHelper.ExtractPlainText(dtoDeltaCheckDTO.AlertMessagePlainText)) +
                   ResourceStrings.GetString2(214132);
        }

        private void HideForFlag(SelectionOptions options)
        {
            // HasFlag is also true when Active is combined with other flags, so any options value
            // that includes Active hides the print button.
            if (options.HasFlag(SelectionOptions.Active))
                PrintButton.Visible = false;
        }

        private async Task<bool> ExportToFileAsync(string fileName)
        {
            try
            {
                bool success = false;
                // Null worksheet IDs are passed, so the export is not narrowed to particular
                // worksheets by this call.
                success = ExportOrdersToFile(fileName, null);
                // A false result means the export did not complete; the user gets a message box
                // and the caller gets false.
                if (!success) DXMessageBox.Show(LIS.Properties.Resources.NoOrderFoundText, LIS.Properties.Resources.AbandonScanText);
                return success;
            }
            catch (Exception ex)
            {
                // Only the file name, not its directory, goes into the log message.
                LISLogger.WriteErrorLog(ex, $"Error scaning sample sheet {Path.GetFileName(fileName)} ");
            }
            return false;
        }

        private bool ExportOrdersToFile(string fileName, IEnumerable<int> workSheetIds)
        {
            try
            {
                using (var resultService = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultToxicologyServices>())
                {
                    // The service produces the export content; it is then written to fileName,
                    // replacing any existing file because append is false.
                    var wav2 = resultService.ExportOrders(workSheetIds, fileName, ABSciexParser.InstrumentCode, UserAuthenticator.CurrentUserId, Environment.MachineName);
                    var sw = new StreamWriter(fileName, false);
                    sw.Write(wav2);
                    sw.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the service or the write is logged and reported as false, so
                // ExportToFileAsync shows its message instead of seeing an exception.
                LISLogger.WriteErrorLog(ex);
            }
            return false;
        }

        private Expression<Func<ToxicologyResult2, bool>> BuildResultFilter()
        {
            var predicates = new List<Expression<Func<ToxicologyResult2, bool>>>();
            // Each checked option adds one predicate. With no option adding any, the method
            // returns null rather than an always-true expression.
            if (IncludeOrdersCheck.Checked)
                predicates.Add(result => (int)result.Status == (int)OrderStatus.InProcess);

            if (IncludeResultsCheck.Checked)
            {
                if (SelectedIds.Any())
                {
                    // The lambdas capture this, so SelectedIds and FilteredIds are read when the
                    // expression is evaluated, not when it is built.
                    predicates.Add(result => SelectedIds.Contains(result.WorkSheetId));
                }
                if (FilteredIds.Any())
                {
                    predicates.Add(result => FilteredIds.Contains(result.TestId));
                }
            }

            if (!predicates.Any()) return null;

            // Aggregate folds from the left: three predicates p1, p2 and p3 become (p1 And p2) And
            // p3, so a result must satisfy every added predicate.
            return predicates.Aggregate((expr1, expr2) =>
            {
                return expr1.Compose(expr2, Expression.And);
            });
        }

        private ResultSetting CreateResultSetting()
        {
           // Copies the five result-rule flags from Preferences into a new ResultSetting, so later
           // changes to Preferences do not alter the returned object.
           return new ResultSetting
            {
                AllowCriticalAdditionalInfo = Preferences.AllowCriticalAdditionalInfo,
                ApplyReflexRules = Preferences.ApplyReflexRules,
                CheckDeltaChecks = Preferences.CheckDeltaChecks,
                CheckUnreportableResults = Preferences.CheckUnreportableResults,
                CommentCorrectedResults = Preferences.CommentCorrectedResults,
            };
        }

        private void LoadToxicologyMessages()
        {
            ResultRulesSettings resultSetting = SettingsStore.GetResultSetting();
            // When a setting is null, the string of an enum value is used instead, so both message
            // fields are always assigned.
            inconsistentToxicology = resultSetting.InconsistentToxicology ?? ToxicologyRxVerification.SupportConsistent.ValueToString(true);
            consistentToxicology = resultSetting.ConsistentToxicology ?? ToxicologyRxVerification.SupportWeakConsistent.ValueToString(true);
        }

        private static bool LogConnectedScanners()
        {
            try
            {
                // Returns false without logging when scanners are not supported, when none are
                // found or when enumeration throws.
                if (!ScannerService.IsSupported) return false;
                var exist = false;
                foreach (Scanner scanner in ScannerService.Default.GetScanners())
                {
                    if (!exist)
                    {
                        exist = true;
                    }
                    // One log entry per scanner, made of six lines: type, model, serial number,
                    // id, firmware and GUID, each wrapped in resource-string prefix and suffix
                    // text.
                    LISLogger.WriteInfoLog(new StringBuilder()
                            .AppendLine(string.Format(ResourceStrings.GetString2(215620) + scanner.ScannerType + ResourceStrings.GetString2(215633), new object[0]))
                            .AppendLine(string.Format(ResourceStrings.GetString2(215636) + scanner.Model + ResourceStrings.GetString2(215633), new object[0]))
                            .AppendLine(string.Format(ResourceStrings.GetString2(215651) + scanner.SerialNumber + ResourceStrings.GetString2(215633), new object[0]))
                            .AppendLine(string.Format(string.Format(ResourceStrings.GetString2(215668), scanner.Id), new object[0]))
                            .AppendLine(string.Format(ResourceStrings.GetString2(215685) + scanner.Firmware + ResourceStrings.GetString2(215633), new object[0]))
                            .AppendLine(string.Format(ResourceStrings.GetString2(215706) + scanner.Guid + ResourceStrings.GetString2(215633), new object[0]))
                        .ToString());
                }
                // exist is true once at least one scanner was enumerated.
                return exist;
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
            return false;
        }

        /// <summary>
        /// The additional info is applied to the results through LoadResultsAsync, which reruns,
        /// reloads and copies them back on the UI thread.
        /// </summary>
        private async Task UpdateAdditionalInfoAsync(UpdatedResultAdditionalInfoDTO data)
        {
            await LoadResultsAsync(data);
        }

        private void OnOrderChanged(EditableOrderResult order, int orderStatus)
        {
            // The flag is set on every call, whatever order or status is passed.
            barcodeReceived = true;
        }

        private string JoinFileNames(List<string> paths)
        { 
            // Directories are stripped before joining: a list of C:\a\x.txt and D:\y.csv gives
            // x.txt and y.csv with the resource separator between them.
            return String.Join(ResourceStrings.GetString2(6230), paths.Select(Path.GetFileName));
        }
        #endregion

        #region Tasks
        private IEnumerable<int> SaveToxicologyResult(IndexedItem<ToxicologyResult2> indexedResult)
        {
            var result = indexedResult.Item;
            // A missing item or an order that cannot be found ends the save with nothing posted.
            if (result == null)
                return Enumerable.Empty<int>();
            // SingleOrDefault throws if more than one order has the result's OrderId, and the as
            // cast yields null for an order that is not an EditableOrderResult.
            var order = OrderDataSource.SingleOrDefault(x => x.Id == result.OrderId) as EditableOrderResult;
            if (order == null)
                return Enumerable.Empty<int>();
            // The service works on DTO copies, so the bound objects change only if the post
            // succeeds and the copy-back runs.
            var orderDto = LISMapper.Instance.Mapper.Map<EditableOrderResult, OrderResultEditableDTO>(order);
            var resultDto = LISMapper.Instance.Mapper.Map<ToxicologyResult2, ResultToxicologyEditableDTO>(result);
            using (var resultService = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultToxicologyServices>())
            {
                // When the post reports errors, the bound order and result are left unchanged.
                if (!resultService.PostAndUpdateResult(orderDto, resultDto).HasErrors)
                {
                    // The bound objects feed grid views, so the copy back and the panel update run on
                    // the UI thread and not on the calling thread.
                    InvokeOnUiThread3(() =>
                    {
                        LISMapper.Instance.Mapper.Map(orderDto, order);
                        LISMapper.Instance.Mapper.Map(resultDto, result);
                        // Runs after both mappings: the comment panel is enabled only when the
                        // mapped result has a value.
                        CommentPanel.Enabled = result.HasResult;
                    });
                }
                // Every path returns an empty sequence, whether or not the post succeeded.
                return Enumerable.Empty<int>();
            }
        }
        #endregion

        #endregion
    }
}
