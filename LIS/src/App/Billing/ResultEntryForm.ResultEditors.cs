/*
 * Supplies the cell editors for the result and symbol columns of a result-entry grid, and keeps
 * the order and result lists that the base form checks for selection and editing. Both cell-editor
 * handlers pick an editor kind from the row's ResultType. Each builds that editor once per key in
 * comboBoxCache, registers it with the grid control and hands the cached one back on later calls,
 * then sets read-only from the row's lock. Order selection adds to the orders list up to a
 * preference limit, while CanEditOrder and CanEditResult remove entries from their lists. Loaded
 * results go to both the base handler and the delta checks, and IsRowExcluded filters rows by
 * selected worksheet ids or filtered test ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace App.Billing
{
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        /// <summary>
        /// Handles the grid's per-cell editor request and, for the ResultFormatted column, chooses
        /// an editor from the row's ResultType. The grid asks again for each cell it edits, so
        /// without the cache every call would create and register another repository item.
        /// </summary>
        private void SetResultCellEditor(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Other columns return here and keep whatever editor the grid already assigned.
            if (e.Column.FieldName != nameof(TestResultItem.ResultFormatted))
                return;

            if (!(sender is CustomGridView2 view))
                return;

            // A row that is not a TestResultItem gives null, so the switch below picks no case.
            var test = view.GetRow(e.RowHandle) as TestResultItem;

            // Create repo items
            switch (test?.ResultType)
            {
                case MIVITIX.Core.Shared.Enums.ResultType.UA:
                case MIVITIX.Core.Shared.Enums.ResultType.CUL:
                case MIVITIX.Core.Shared.Enums.ResultType.NEG:
                case MIVITIX.Core.Shared.Enums.ResultType.POS:
                case MIVITIX.Core.Shared.Enums.ResultType.DET:
                    // The key joins the test id and the editor type name, so a test id of 42 gives
                    // "42RepositoryItemTextEdit". Every text-edit branch in this method builds the
                    // same key, so whichever branch first creates the entry for a test id supplies
                    // the editor for all later rows with that id.
                    var repositoryItemTextEditKey = $"{test.TestId}{nameof(DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)}";
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditDevExpressNegPos;

                    if (!comboBoxCache.ContainsKey(repositoryItemTextEditKey))
                    {
                        // This one is for all the worksheets that are using a textedit.
                        textEditDevExpressNegPos = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();

                        // These five result types get a numeric mask, the same as NUM below, so
                        // typed input must be a number.
                        textEditDevExpressNegPos.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        textEditDevExpressNegPos.Appearance.BackColor = System.Drawing.Color.Transparent;
                        textEditDevExpressNegPos.Appearance.ForeColor = System.Drawing.Color.Black;
                        // The disabled appearance matches the normal one, so a disabled cell looks
                        // the same as an editable one.
                        textEditDevExpressNegPos.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
                        textEditDevExpressNegPos.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
                        // With the mouse wheel off, scrolling over the cell does not change its
                        // value.
                        textEditDevExpressNegPos.AllowMouseWheel = false;

                        // A click selects the whole text, so typing replaces the old value.
                        textEditDevExpressNegPos.Click += SelectAllOnFocus;
                        // Adding the editor to the grid control's RepositoryItems puts it in the
                        // grid's own repository collection, where it stays for later rows.
                        view.GridControl.RepositoryItems.Add(textEditDevExpressNegPos);

                        // The editor is stored before it is assigned, so the next row with this
                        // test id reuses it and it is registered only once.
                        comboBoxCache[repositoryItemTextEditKey] = textEditDevExpressNegPos;
                    }
                    else
                    {
                        textEditDevExpressNegPos = (DevExpress.XtraEditors.Repository.RepositoryItemTextEdit) comboBoxCache[repositoryItemTextEditKey];
                    }

                    e.RepositoryItem = textEditDevExpressNegPos;
                    break;

                case MIVITIX.Core.Shared.Enums.ResultType.MIC:
                    // The key is the test id plus "RepositoryItemComboBox", the same form
                    // SetSymbolCellEditor builds, so the result and symbol columns of one test id
                    // share this cache entry.
                    var repositoryItemComboBoxKey = $"{test.TestId}{nameof(DevExpress.XtraEditors.Repository.RepositoryItemComboBox)}";
                    DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBoxMIC;

                    // We need cache the repositoryItems.
                    if (!comboBoxCache.ContainsKey(repositoryItemComboBoxKey))
                    {
                        comboBoxMIC = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox()
                        {
                            DefaultBorderStyleInGrid = DevExpress.XtraEditors.Controls.BorderStyles.Default
                        };

                        comboBoxMIC.Appearance.BackColor = System.Drawing.Color.Transparent;
                        comboBoxMIC.Appearance.ForeColor = System.Drawing.Color.Black;

                        // Items are added only when TestResults holds an entry for the test id;
                        // otherwise the combo is registered with an empty list.
                        if (TestResults.TryGetValue(test.TestId, out MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestResultDTO testResult))
                        {
                            // Only alpha clinical ranges flagged IsNegative supply options, and
                            // they keep the order they are stored in.
                            var resultOptions = testResult.ClinicalRangesAlpha.Where(p => p.IsNegative).Select(p => p.Result).ToList();

                            // The empty string goes in first as index 0, so a blank choice comes
                            // before the range results.
                            int useEmptySelectionAction = comboBoxMIC.Items.Add(string.Empty);
                            comboBoxMIC.Items.AddRange(resultOptions.ToArray());
                        }

                        // HideTextEditor blocks free typing, so the cell can only take listed
                        // items, and ShowDropDown.Never keeps a click from opening the list.
                        comboBoxMIC.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                        comboBoxMIC.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;

                        comboBoxMIC.AllowMouseWheel = false;
                        // Return is handled by SelectComboItemOnEnter, which takes the highlighted
                        // item from the open list.
                        comboBoxMIC.KeyDown += SelectComboItemOnEnter;

                        view.GridControl.RepositoryItems.Add(comboBoxMIC);

                        comboBoxCache[repositoryItemComboBoxKey] = comboBoxMIC;
                    }
                    else
                    {
                        comboBoxMIC = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)comboBoxCache[repositoryItemComboBoxKey];
                    }

                    e.RepositoryItem = comboBoxMIC;
                    break;

                // Free-text result types get an editor with no mask, so any text is accepted.
                case MIVITIX.Core.Shared.Enums.ResultType.STR:
                case MIVITIX.Core.Shared.Enums.ResultType.TXT:
                    var repositoryItemTextEditKeyAlphaNumeric = $"{test.TestId}{nameof(DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)}";
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditDevExpressAlphaNumeric;

                    if (!comboBoxCache.ContainsKey(repositoryItemTextEditKeyAlphaNumeric))
                    {
                        // This one is for all the worksheets that are using a textedit.
                        textEditDevExpressAlphaNumeric = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();

                        textEditDevExpressAlphaNumeric.Appearance.BackColor = System.Drawing.Color.Transparent;
                        textEditDevExpressAlphaNumeric.Appearance.ForeColor = System.Drawing.Color.Black;
                        textEditDevExpressAlphaNumeric.AllowMouseWheel = false;

                        // Wired to Click like the other text branches, so a click selects the
                        // whole text.
                        textEditDevExpressAlphaNumeric.Click += SelectAllOnEnter;

                        view.GridControl.RepositoryItems.Add(textEditDevExpressAlphaNumeric);

                        comboBoxCache[repositoryItemTextEditKeyAlphaNumeric] = textEditDevExpressAlphaNumeric;
                    }
                    else
                    {
                        textEditDevExpressAlphaNumeric = (DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)comboBoxCache[repositoryItemTextEditKeyAlphaNumeric];
                    }

                    e.RepositoryItem = textEditDevExpressAlphaNumeric;
                    break;

                // NUM shares the numeric mask of the first branch but uses its own Click handler.
                case MIVITIX.Core.Shared.Enums.ResultType.NUM:
                    var repositoryItemTextEditKeyNumeric = $"{test.TestId}{nameof(DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)}";
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditDevExpressNumeric;

                    if (!comboBoxCache.ContainsKey(repositoryItemTextEditKeyNumeric))
                    {
                        // Results of this type only accept numbers.
                        textEditDevExpressNumeric = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();

                        textEditDevExpressNumeric.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        textEditDevExpressNumeric.Appearance.BackColor = System.Drawing.Color.Transparent;
                        textEditDevExpressNumeric.Appearance.ForeColor = System.Drawing.Color.Black;
                        textEditDevExpressNumeric.AllowMouseWheel = false;

                        textEditDevExpressNumeric.Click += SelectAllOnClick;

                        view.GridControl.RepositoryItems.Add(textEditDevExpressNumeric);

                        comboBoxCache[repositoryItemTextEditKeyNumeric] = textEditDevExpressNumeric;
                    }
                    else
                    {
                        textEditDevExpressNumeric = (DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)comboBoxCache[repositoryItemTextEditKeyNumeric];
                    }

                    e.RepositoryItem = textEditDevExpressNumeric;
                    break;

                case MIVITIX.Core.Shared.Enums.ResultType.DAT:
                    var repositoryItemTextEditKeyDate = $"{test.TestId}{nameof(DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)}";
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditDevExpressDate;

                    if (!comboBoxCache.ContainsKey(repositoryItemTextEditKeyDate))
                    {
                        // This one is for all the worksheets that are using a textedit.
                        textEditDevExpressDate = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();

                        // Results of type date will only accept dates as a result.
                        textEditDevExpressDate.Appearance.BackColor = System.Drawing.Color.Transparent;
                        textEditDevExpressDate.Appearance.ForeColor = System.Drawing.Color.Black;
                        textEditDevExpressDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
                        // The mask wants a two-digit month and day, a four-digit year, then
                        // 24-hour hours and minutes, with slashes, a space and a colon as shown.
                        textEditDevExpressDate.Mask.EditMask = @"MM/dd/yyyy HH:mm";
                        textEditDevExpressDate.AllowMouseWheel = false;

                        textEditDevExpressDate.Click += SelectAllOnGotFocus;

                        view.GridControl.RepositoryItems.Add(textEditDevExpressDate);

                        comboBoxCache[repositoryItemTextEditKeyDate] = textEditDevExpressDate;
                    }
                    else
                    {
                        textEditDevExpressDate = (DevExpress.XtraEditors.Repository.RepositoryItemTextEdit) comboBoxCache[repositoryItemTextEditKeyDate];
                    }

                    e.RepositoryItem = textEditDevExpressDate;
                    break;
            }

            // Applies after every branch. A cached editor is shared by all rows of its test id, so
            // the flag is set again on each call to match the row being edited now. A null row
            // leaves it editable.
            e.RepositoryItem.ReadOnly = test?.IsLocked ?? false;
        }

        /// <summary>
        /// Once the base refresh completes, the selected orders are confirmed.
        /// </summary>
        protected override async void OnRefreshCompleted(object sender, System.EventArgs e)
        {
            ConfirmSelectedOrders();
        }

        /// <summary>
        /// Editor choice for the Symbol column, made the same way as SetSymbolCellEditor's sibling
        /// for results. NUM and MIC rows match no case here.
        /// </summary>
        private void SetSymbolCellEditor(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName != nameof(TestResultItem.Symbol))
                return;

            if (!(sender is CustomGridView2 view))
                return;

            var test = view.GetRow(e.RowHandle) as TestResultItem;

            // Create repo items
            switch (test?.ResultType)
            {
                case MIVITIX.Core.Shared.Enums.ResultType.STR:
                case MIVITIX.Core.Shared.Enums.ResultType.TXT:
                case MIVITIX.Core.Shared.Enums.ResultType.DAT:
                case MIVITIX.Core.Shared.Enums.ResultType.UA:
                case MIVITIX.Core.Shared.Enums.ResultType.CUL:
                case MIVITIX.Core.Shared.Enums.ResultType.NEG:
                case MIVITIX.Core.Shared.Enums.ResultType.POS:
                case MIVITIX.Core.Shared.Enums.ResultType.DET:
                    // Builds the same key as the MIC branch of SetResultCellEditor, so a combo
                    // cached there for this test id is returned here as well.
                    var repositoryItemMICComboBoxKey = $"{test.TestId}{nameof(DevExpress.XtraEditors.Repository.RepositoryItemComboBox)}";
                    DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBoxForMIC;

                    if (!comboBoxCache.ContainsKey(repositoryItemMICComboBoxKey))
                    {
                        comboBoxForMIC = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox()
                        {
                            DefaultBorderStyleInGrid = DevExpress.XtraEditors.Controls.BorderStyles.Default
                        };

                        comboBoxForMIC.Appearance.BackColor = System.Drawing.Color.Transparent;
                        comboBoxForMIC.Appearance.ForeColor = System.Drawing.Color.Black;
                        comboBoxForMIC.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
                        comboBoxForMIC.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
                        // The shared comboItems are copied into the combo when it is first built,
                        // and the cached combo keeps that list afterwards.
                        comboBoxForMIC.Items.AddRange(this.comboItems);

                        comboBoxForMIC.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                        comboBoxForMIC.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;

                        comboBoxForMIC.AllowMouseWheel = false;
                        // SelectComboItemOnKey forwards to the Return handling, so only Return
                        // takes the highlighted item.
                        comboBoxForMIC.KeyDown += SelectComboItemOnKey;

                        view.GridControl.RepositoryItems.Add(comboBoxForMIC);

                        comboBoxCache[repositoryItemMICComboBoxKey] = comboBoxForMIC;
                    }
                    else
                    {
                        comboBoxForMIC = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)comboBoxCache[repositoryItemMICComboBoxKey];
                    }

                    e.RepositoryItem = comboBoxForMIC;
                    break;
            }

            e.RepositoryItem.ReadOnly = test?.IsLocked ?? false;
        }

        /// <summary>
        /// Rejects an order already held and any order once the list reaches the limit; otherwise
        /// it records the order. For example, with a limit of 10 and ten orders held, an eleventh
        /// is refused. A successful check therefore also selects the order.
        /// </summary>
        protected override bool IsOrderSelectable(PatientOrder order)
        {
            if (this.orders.Contains(order)
                || this.orders.Count >= Preferences.StandardMaxAllowedOrdersResultEntry)
                return false;

            this.orders.Add(order);
            return true;
        }

        protected override bool CanEditOrder(PatientOrder order)
        {
            // Returns true only when the order was in orders, and removes it. A second call for
            // the same order returns false unless it was selected again.
            return this.orders.Remove(order);
        }

        protected override bool CanEditResult(EditableResult result)
        {
            // The `as` cast turns any result that is not a TestResultItem into null before the
            // lookup. The call is true only when results held the item, and it removes that item.
            return this.results.Remove(result as TestResultItem);
        }

        protected override void ResetSelection()
        {
            // Assigning a new list instead of clearing the old one leaves any code that still
            // holds the old list with its entries.
            this.orders = new BindingList<PatientOrder>();
        }

        protected override void OnResultsLoaded(object sender, IEnumerable<OrderResultBase> items)
        {
            // The items are enumerated once, so the base handler and the delta checks see the same
            // items and a lazy sequence is not run twice.
            var loadedItems = items.ToList();

            base.OnResultsLoaded(sender, loadedItems);

            // The delta checks run through InvokeOnUiThread3 after the base handler has processed
            // the same list.
            InvokeOnUiThread3(() => RefreshDeltaChecks(loadedItems));
        }

        protected override void OnShown2()
        {
            // Each call starts the results list empty, so earlier entries no longer count for
            // CanEditResult.
            this.results = new BindingList<TestResultItem>();
        }

        /// <summary>
        /// Returns true when a row should be hidden. With SelectedIds {7} and FilteredIds empty, a
        /// row with WorkSheetId 7 stays visible and one with WorkSheetId 8 is hidden. A row also
        /// stays visible when its TestId is in FilteredIds.
        /// </summary>
        private bool IsRowExcluded(TestResultItem value)
        {
            if (this.SelectedIds.Any() || this.FilteredIds.Any())
            {
                return !(this.SelectedIds.Contains(value.WorkSheetId) || this.FilteredIds.Contains(value.TestId)); // False so the rows are visible
            }

            // Nothing to filter
            return false;
        }

        protected override void ConfigureResultView()
        {
            // The engine gets BuildFilters as its filter source, with multi-select and editing
            // turned on.
            var editor = ResultData.CreateEngine<TestResultItem>(BuildFilters).WithMultiSelect(true).WithEditable(true);

            // The row style is keyed on IsLocked with a null style argument, and cell editor
            // buttons are shown in every cell, not only the focused one.
            editor.WithRowStyle(item => item.IsLocked, null).WithShowButtonMode(DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways);

            // The base configuration runs after the engine is set up here.
            base.ConfigureResultView();
        }

        /// <summary>
        /// The cell text editors select their whole text when clicked, so a new value replaces the
        /// old one.
        /// </summary>
        private void SelectAllOnFocus(object sender, EventArgs e)
        {
            // A sender that is not a TextEdit is ignored.
            DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
            if (edit != null) edit.SelectAll();
        }

        /// <summary>
        /// Behaves like SelectAllOnFocus; it is wired to the STR and TXT editor's Click.
        /// </summary>
        private void SelectAllOnEnter(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
            if (edit != null) edit.SelectAll();
        }

        /// <summary>
        /// Behaves like SelectAllOnFocus; it is wired to the NUM editor's Click.
        /// </summary>
        private void SelectAllOnClick(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
            if (edit != null) edit.SelectAll();
        }

        /// <summary>
        /// Behaves like SelectAllOnFocus; it is wired to the DAT editor's Click.
        /// </summary>
        private void SelectAllOnGotFocus(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
            if (edit != null) edit.SelectAll();
        }

        /// <summary>
        /// Return in an open combo list takes the highlighted item, as in the toxicology result
        /// entry.
        /// </summary>
        private void SelectComboItemOnEnter(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Every key other than Return passes through untouched.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                DevExpress.XtraEditors.ComboBoxEdit edit = sender as DevExpress.XtraEditors.ComboBoxEdit;
                if (edit != null)
                {
                    DevExpress.XtraEditors.Popup.ComboBoxPopupListBoxForm popup = edit.GetPopupEditForm();
                    // When the edit gives no popup form, the selection is left as it is.
                    if (popup != null)
                    {
                        // The popup's highlighted index becomes the edit's SelectedIndex, so
                        // highlighting the third item sets index 2. In the MIC result combo, index
                        // 0 is the blank choice.
                        edit.SelectedIndex = popup.SelectedItemIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to SelectComboItemOnEnter, so only Return has an effect.
        /// </summary>
        private void SelectComboItemOnKey(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            SelectComboItemOnEnter(sender, e);
        }
    }
}
