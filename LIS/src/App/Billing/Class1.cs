/*
 * Gathers static WinForms helpers: converting text between RTF, HTML and plain text through a
 * short-lived RichEditControl, showing modeless and modal forms with process memory logged around
 * them, writing the values held in a control tree as text, bulk enable/show/reset of controls,
 * design-time and foreground-process checks, and daylight-saving offsets read from application
 * settings. ShowDialogTracked and OnDialogClosing share FormStack. Each tracked dialog is pushed
 * before it is shown and popped when it starts closing, so the top of the stack is the default
 * owner for a dialog opened from inside it. ShowModeless can attach OnFormClosed so a modeless
 * form is disposed and a forced garbage collection follows once it closes. The two Win32 imports
 * are used by IsForegroundProcess.
 */
using System;
using System.Text;
using System.Linq;
using System.Linq.Expressions;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AddressControl;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.LIS.Logging.NLog;
using LIS.Express.Controls;
using DevExpress.XtraRichEdit;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.BusinessLogic.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Forms.Main;
using LIS.Properties;
using System.Security.Policy;

namespace App.Billing
{
    internal static class WinFormsHelpers
    {
        /// <summary>
        /// Returns the handle of the window the user is currently working in, or zero when there is
        /// none; IsForegroundProcess treats zero as not in the foreground.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Writes the id of the process that created the given window into processId;
        /// IsForegroundProcess ignores the returned thread id.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern int GetWindowThreadProcessId(IntPtr windowHandle, out int processId);

        /// <summary>
        /// Dialogs currently open through ShowDialogTracked, newest on top. ShowDialogTracked
        /// pushes and OnDialogClosing pops. Being static, the stack is shared by every caller, and
        /// Stack&lt;T&gt; is not thread-safe, so it relies on use from the UI thread.
        /// </summary>
        private static readonly Stack<Form> FormStack = new Stack<Form>();

        /// <summary>
        /// Returns the lambda body text with the parameter name and the character after it cut off.
        /// Example: x =&gt; x.Patient.Name has body "x.Patient.Name"; skipping "x" plus one
        /// character leaves "Patient.Name". When the body is no longer than the parameter name, as
        /// in x =&gt; x, the body "x" has length 1, which is not greater than 1, so the result is
        /// empty.
        /// </summary>
        internal static string GetExpressionBody<TSource, TResult>(Expression<Func<TSource, TResult>> expression) {
            string body = expression.Body.ToString();
            body = body.Length > expression.Parameters[0].Name.Length ? body.Substring(expression.Parameters[0].Name.Length + 1) : string.Empty;
            return body;
        }

        /// <summary>
        /// Konvertovanie textu RTF, HTML a cisteho textu medzi podporovanymi formátmi
        /// </summary>
        internal static string ConvertText(string text, WinFormsHelpers.TextFormat2 sourceFormat, WinFormsHelpers.TextFormat2 targetFormat) {
            // A null text returns null without creating the control.
            if (text != null) {
                string str = string.Empty;
                // The control is created for this call only and is disposed at the end of the
                // using block; it serves purely as the converter between formats.
                using (RichEditControl richEdit = new RichEditControl()) {
                    // Loads the control from the source format. A source value outside the three
                    // enum members leaves the control empty.
                    switch (sourceFormat) {
                    case WinFormsHelpers.TextFormat2.PlainText: {
                            richEdit.Text = text;
                            break;
                        }
                    case WinFormsHelpers.TextFormat2.Rtf: {
                            richEdit.RtfText = text;
                            break;
                        }
                    case WinFormsHelpers.TextFormat2.Html: {
                            richEdit.HtmlText = text;
                            break;
                        }
                    }

                    // Reads the content back in the target format. A target outside the three
                    // members leaves str as string.Empty, so the method returns an empty string
                    // rather than null.
                    switch (targetFormat) {
                    case WinFormsHelpers.TextFormat2.PlainText: {
                            str = richEdit.Text;
                            break;
                        }
                    case WinFormsHelpers.TextFormat2.Rtf: {
                            str = richEdit.RtfText;
                            break;
                        }
                    case WinFormsHelpers.TextFormat2.Html: {
                            str = richEdit.HtmlText;
                            break;
                        }
                    }
                }
                return str;
            }

            return null;
        }

        /// <summary>
        /// Prevod retazca textu (ak nie je html) do HTML formatu
        /// </summary>
        internal static string NormalizeToHtml(string text) {
            // Null input returns null. Otherwise each test trims leading whitespace and lowercases
            // the text before comparing it with one of two resource markers.
            if (text != null) {
                using (RichEditControl richEdit = new RichEditControl()) {
                    // Text is returned unchanged when it starts with the first marker, or contains
                    // it anywhere while not starting with the second marker. The StartsWith
                    // without a comparison argument uses current-culture rules, while the
                    // second-marker test is ordinal.
                    if (text.TrimStart().ToLower().StartsWith(ResourceStrings.GetString2(13043)) ||
                        (text.TrimStart().ToLower().Contains(ResourceStrings.GetString2(13043)) &&
                         !text.TrimStart().ToLower().StartsWith(ResourceStrings.GetString2(13054), StringComparison.Ordinal)))
                        return text;
                    // Text that starts with the second marker is loaded as RTF and read back as
                    // HTML.
                    if (text.TrimStart().ToLower().StartsWith(ResourceStrings.GetString2(13054), StringComparison.Ordinal)) {
                        richEdit.RtfText = text;
                        return richEdit.HtmlText;
                    }
                    else {
                        // Any other text is loaded as plain text, and the control produces its
                        // HTML form.
                        richEdit.Text = text;
                        return richEdit.HtmlText;
                    }
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Shows a form without blocking. With lockWidth, the minimum size becomes the current size
        /// and the maximum keeps the current width with a height of up to 3000. The form can then
        /// grow taller but never narrower, wider or shorter. With disposeOnClose, OnFormClosed
        /// disposes the form and forces a collection after it closes. The form is shown with
        /// ExpressMainForm.Instance as its owner.
        /// </summary>
        internal static void ShowModeless(this System.Windows.Forms.Form form, System.Windows.Forms.Form owner, bool lockWidth = false, bool disposeOnClose = false) {
            if (form == null)
                return;
            if (lockWidth) {
                form.MinimumSize = form.Size;
                form.MaximumSize = new Size(form.Size.Width, 3000);
            }

            if (disposeOnClose)
                form.FormClosed += OnFormClosed;

            // The splash is closed before the form appears.
            SplashHelper.CloseSplash(true);

            // Logs the form type name with the process's private memory size at show time.
            // OnFormClosed logs the size again after disposal, so the two entries can be compared.
            using (Process currentProcess = Process.GetCurrentProcess()) {
                LISLogger.WriteInfoLog(string.Format(ResourceStrings.GetString2(13067), form.GetType().Name, currentProcess.PrivateMemorySize64));
                form.Show(ExpressMainForm.Instance);
                form.BringToFront();
            }
        }

        /// <summary>
        /// Shows a form modally and returns its result, or Cancel for a null form. The parent is
        /// the supplied owner, otherwise the most recently tracked dialog, otherwise none. The form
        /// is pushed before it is shown, so a dialog opened from inside it gets it as the default
        /// parent.
        /// </summary>
        internal static DialogResult ShowDialogTracked(this System.Windows.Forms.Form form, IWin32Window owner = null) {
            DialogResult dialogResult = DialogResult.Cancel;
            if (form == null) {
                return dialogResult;
            }
            // ShowDialog throws for a form that is not top-level, such as one embedded as a child
            // control, so this is set before showing.
            form.TopLevel = true;
            IWin32Window parent = owner ?? (FormStack.Count > 0 ? FormStack.Peek() : null);
            FormStack.Push(form);
            // OnDialogClosing pops this entry and detaches itself when the form starts closing.
            form.Closing += OnDialogClosing;
            // The parent is used only when it is a Form that is neither disposing, disposed nor
            // the dialog itself. Any other case, including a non-Form IWin32Window, falls back to
            // the main form.
            var showSynchron =
                parent is Form parentForm &&
                !parentForm.Disposing &&
                !parentForm.IsDisposed &&
                !parent.Equals(form);

            SplashHelper.CloseSplash(false);
            using (Process currentProcess = Process.GetCurrentProcess()) {
                LISLogger.WriteInfoLog(string.Format(
                    ResourceStrings.GetString2(13128),
                    form.GetType().Name,
                    parent?.GetType().Name ?? string.Empty,
                    currentProcess.PrivateMemorySize64));
                // In the fallback the main form is the owner, or no owner is used when the main
                // form is already disposed.
                dialogResult = showSynchron
                    ? form.ShowDialog(parent)
                    : (ExpressMainForm.Instance.IsDisposed
                        ? form.ShowDialog()
                        : form.ShowDialog(ExpressMainForm.Instance));
                // Process caches its values after the first read; Refresh discards that cache so
                // the second log entry shows memory after the dialog closed, not the figure read
                // before it opened.
                currentProcess.Refresh();
                LISLogger.WriteInfoLog(string.Format(
                    ResourceStrings.GetString2(13221),
                    form.GetType().Name,
                    currentProcess.PrivateMemorySize64));
            }

            // After the modal loop ends, the parent is activated and raised so focus returns to
            // it.
            if (showSynchron && parent is Form f && !f.IsDisposed) {
                f.Activate();
                f.BringToFront();
            }

            return dialogResult;
        }

        /// <summary>
        /// Pops one entry per Closing event. With nested modal dialogs, an inner dialog closes
        /// before its outer one, so the entry popped is the closing form's own.
        /// </summary>
        private static void OnDialogClosing(object sender, CancelEventArgs e) {
            FormStack.Pop();
            Form closingForm = sender as Form;
            SplashHelper.CloseSplash(false);
            if (closingForm is not Form f)
                return;

            // Unsubscribing means a form shown again through ShowDialogTracked carries a single
            // handler, so one close pops one entry.
            f.Closing -= OnDialogClosing;
        }

        /// <summary>
        /// Shows a common dialog (file, color, font and the like) owned by the given window, or by
        /// the main form when none is given; a null dialog returns Cancel without showing anything.
        /// </summary>
        internal static DialogResult ShowCommonDialog(this CommonDialog dialog, IWin32Window owner = null) {
            return dialog != null
                   ? dialog.ShowDialog(owner ?? ExpressMainForm.Instance)
                   : DialogResult.Cancel;
        }

        /// <summary>
        /// Attached by ShowModeless when disposeOnClose is set.
        /// </summary>
        private static void OnFormClosed(object sender, FormClosedEventArgs e) {
            if (sender is not Form f)
                return;

            // Detached before disposal so the static handler stays off the form's event list.
            f.FormClosed -= OnFormClosed;

            // The forced collection and finalizer wait make the memory figure logged next reflect
            // the released form; both block the UI thread while they run.
            f.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Uses the same message resource as the after-dialog log in ShowDialogTracked.
            using (Process currentProcess = Process.GetCurrentProcess()) {
                LISLogger.WriteInfoLog(string.Format(ResourceStrings.GetString2(13221), f.GetType().Name, currentProcess.PrivateMemorySize64));
            }
        }

        /// <summary>
        /// Builds a text report of control values for the given control and any extra controls.
        /// Each tree is walked depth first, indented one tab per level. Any control with children
        /// gets a header line regardless of flags. Unless the control's tag has the Summary flag, a
        /// known editor type writes its value, either as one name/value/type line or as one line
        /// per item. The returned WalkCommand tells the walk whether to visit the control's
        /// children.
        /// </summary>
        internal static string DumpControlTree(Control control, params Control[] controls) {
            // The first control comes first, then the extras in order; each tree's output ends
            // with a blank line.
            Control[] source = new[] { control }.Concat(controls).ToArray();
            StringBuilder sb = new StringBuilder();
            foreach (Control set in source) {
                // TreeWalks.DFS gets a child selector and a visitor that receives the current
                // control, its parent and its depth; the visitor's return value decides whether to
                // descend.
                MIVITIX.Core.BusinessLogic.Utils.TreeWalks.DFS(set, child => child.Controls.Cast<Control>(), (current, parent, depth) => {
                    // Depth 0 gives no tabs and depth 2 gives two, so nested controls appear
                    // indented under their containers.
                    string t = new string('\t', depth);
                    string cNavrat = string.Format(ResourceStrings.GetString2(389870), t);
                    string controlType = string.Format(ResourceStrings.GetString2(389879), t, current.GetType().Name);
                    if (current.Controls.Count > 0) {
                        sb.AppendFormat(ResourceStrings.GetString2(389894), current.Name, controlType);
                        sb.AppendLine();
                    }
                    // Flags read from the control's Tag. Summary suppresses the control's own
                    // value line; Details keeps the walk out of its children.
                    ReportPart ignoruj = TagFlags.GetTagFlags(current);
                    if (!ignoruj.HasFlag(ReportPart.Summary))
                        if (current is AdvancedTextEdit) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, (current as AdvancedTextEdit).Value, controlType);
                            sb.AppendLine();
                            return WalkCommand.SkipChildren;
                        }
                        else if (current is TextEdit) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, current.Text, controlType);
                            sb.AppendLine();
                            return WalkCommand.SkipChildren;
                        }
                        else if (current is TextBoxMaskBox) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, current.Text, controlType);
                            sb.AppendLine();
                            return WalkCommand.SkipChildren;
                        }
                        else if (current is RichEditControl) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, current.Text, controlType);
                            sb.AppendLine();
                            return WalkCommand.SkipChildren;
                        }
                        else if (current is TextBoxBase) {
                            // Branches without an early return fall through to the Details check
                            // at the end, so their children are still walked unless Details is
                            // flagged.
                            if (!controlType.Contains(typeof(TextBoxMaskBox).Name)) {
                                sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, current.Text, controlType);
                                sb.AppendLine();
                            }
                        }
                        else if (current is ComboBox) {
                            ComboBox cb = current as ComboBox;
                            sb.AppendFormat(ResourceStrings.GetString2(389932), cb.Name, cb.SelectedValue, cb.Text, controlType);
                            sb.AppendLine();
                        }
                        else if (current is ListBox) {
                            ListBox lb = current as ListBox;
                            sb.AppendFormat(ResourceStrings.GetString2(389894), lb.Name, controlType);
                            sb.AppendLine();
                            // Items that are LISEntity are written by Id with invariant-culture
                            // formatting; other items are written by ToString().
                            List<string> lbItems = new List<string>(lb.Items.Cast<object>().Select(item => {
                                LISEntity ent = item as LISEntity;
                                return string.Format(ResourceStrings.GetString2(389909),
                                    item.GetType().Name,
                                    ent != null ? ent.Id.ToString(System.Globalization.CultureInfo.InvariantCulture) : item.ToString(),
                                    cNavrat);
                            }));

                            // With the Charts flag, lines are sorted by their formatted text so
                            // the report does not depend on item order.
                            if (TagFlags.HasAllTagFlags(current, new[] { ReportPart.Charts })) {
                                lbItems.Sort();
                            }
                            foreach (string item in lbItems) {
                                sb.Append(item);
                                sb.AppendLine();
                            }
                        }
                        else if (current is CheckEdit) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, (current as CheckEdit).Checked, controlType);
                            sb.AppendLine();
                        }
                        else if (current is CheckBox) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, (current as CheckBox).Checked, controlType);
                            sb.AppendLine();
                        }
                        else if (current is RadioButton) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, (current as RadioButton).Checked, controlType);
                            sb.AppendLine();
                        }
                        else if (current is NumericUpDown) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, (current as NumericUpDown).Value, controlType);
                            sb.AppendLine();
                        }
                        else if (current is DateTimePicker) {
                            DateTimePicker dtp = current as DateTimePicker;
                            sb.AppendFormat(ResourceStrings.GetString2(389965), current.Name, dtp.Checked, dtp.Value.ToString(ResourceStrings.GetString2(389998)), controlType);
                            sb.AppendLine();
                        }
                        else if (current is ExpressStatusSwitcher) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, (current as ExpressStatusSwitcher).Status, controlType);
                            sb.AppendLine();
                        }
                        else if (current is TagEditorControl) {
                            List<string> pozitivne = new List<string>((current as TagEditorControl).ItemTexts);
                            if (TagFlags.HasAllTagFlags(current, new[] { ReportPart.Charts })) {
                                pozitivne.Sort();
                            }
                            foreach (string positivna in pozitivne) {
                                sb.AppendFormat(ResourceStrings.GetString2(390031), positivna, cNavrat);
                                sb.AppendLine();
                            }
                        }
                        else if (current is DataGridView dgv) {
                            // Each grid row becomes its cell values joined by a resource
                            // separator; string.Join writes null cells as empty text.
                            List<string> pozitivne = new List<string>(dgv.Rows.Cast<DataGridViewRow>().Select(x => string.Join(ResourceStrings.GetString2(248822), x.Cells.Cast<DataGridViewCell>().Select(y => y.Value))));
                            if (TagFlags.HasAllTagFlags(current, new[] { ReportPart.Charts })) {
                                pozitivne.Sort();
                            }
                            foreach (string item in pozitivne) {
                                sb.AppendFormat(ResourceStrings.GetString2(390031), item, cNavrat);
                                sb.AppendLine();
                            }
                        }
                        else if (current is RelationSelector relationSelector) {
                            // Only checked relation ids are written, one line each, and the
                            // selector's own child controls are skipped.
                            foreach (int positivna in relationSelector.CheckedIds) {
                                sb.AppendFormat(ResourceStrings.GetString2(390031), positivna, cNavrat);
                                sb.AppendLine();
                            }
                            return WalkCommand.SkipChildren;
                        }
                        else if (current is ExpressAddressControl addressControl) {
                            // The address is written field by field: the address text, then the
                            // state, city and zip code ids, then the extra zip part.
                            sb.AppendFormat(ResourceStrings.GetString2(390044), addressControl.Address, cNavrat);
                            sb.AppendFormat(ResourceStrings.GetString2(390073), addressControl.StateId, cNavrat);
                            sb.AppendFormat(ResourceStrings.GetString2(390098), addressControl.CityId, cNavrat);
                            sb.AppendFormat(ResourceStrings.GetString2(390121), addressControl.ZipCodeId, cNavrat);
                            sb.AppendFormat(ResourceStrings.GetString2(390150), addressControl.ZipCodeExtra, cNavrat);
                            sb.AppendLine();
                            return WalkCommand.SkipChildren;
                        }
                        else if (current is GridControl gc) {
                            // Only grids whose main view is a GridView are reported. Rows are
                            // visited from handle 0 upward until IsValidRowHandle fails, so group
                            // rows, which use negative handles, are not reached.
                            if (gc.MainView is GridView gv) {
                                for (int i = 0; gv.IsValidRowHandle(i); ++i) {
                                    // The id stays 0 for a row of unrecognised type. The three
                                    // checks run in sequence, and any match overwrites idValue: a
                                    // DTO row, a DataRowView read by a resource column name, or a
                                    // read-only thread-safe proxy whose original row is a DTO.
                                    int idValue = 0;

                                    var dtoRow = gv.GetRow(i) as LISDTO;
                                    if (dtoRow != null) {
                                        idValue = dtoRow.Id;
                                    }

                                    var dataRowView = gv.GetRow(i) as DataRowView;
                                    if (dataRowView != null) {
                                        idValue = (int)dataRowView.Row[ResourceStrings.GetString2(82514)];
                                    }

                                    var proxyRow = gv.GetRow(i) as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread;
                                    if (proxyRow != null) {
                                        var originalObject = proxyRow.OriginalRow as LISDTO;
                                        if (originalObject != null) {
                                            idValue = originalObject.Id;
                                        }
                                    }

                                    sb.AppendFormat(ResourceStrings.GetString2(390031), idValue, cNavrat);
                                    sb.AppendLine();
                                }
                            }
                        }
                        else if (current is ColumnLookUpEdit lookUpEdit) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, lookUpEdit.EditValue?.ToString(), controlType);
                            sb.AppendLine();
                            return WalkCommand.SkipChildren;
                        }
                        else if (current is SearchLookUpControl searchLookUp) {
                            sb.AppendFormat(ResourceStrings.GetString2(389909), current.Name, searchLookUp.SelectedId?.ToString(), controlType);
                            sb.AppendLine();
                            return WalkCommand.SkipChildren;
                        }
                // Without the Details flag, the walk continues into the children; with it, they
                // are skipped.
                if (!ignoruj.HasFlag(ReportPart.Details))
                    return WalkCommand.Continue;
                return WalkCommand.SkipChildren;
            }, null);
            sb.AppendLine();
        }
        return sb.ToString();
    }

    /// <summary>
    /// Disabling also calls ResetText on each control, so a disabled field shows no stale value;
    /// enabling leaves the text as it is.
    /// </summary>
    private static void SetEnableControls(bool enabled, params Control[] controls) {
        foreach (Control control in controls) {
            if (!enabled) {
                control.ResetText();
            }
            control.Enabled = enabled;
        }
    }

    internal static void EnableControls(params Control[] controls) {
        SetEnableControls(true, controls);
    }

    internal static void DisableControls(params Control[] controls) {
        SetEnableControls(false, controls);
    }

    private static void SetVisibleControls(bool visible, params Control[] controls) {
        foreach (Control control in controls) {
            control.Visible = visible;
        }
    }

    internal static void ShowControls(params Control[] controls) {
        SetVisibleControls(true, controls);
    }

    internal static void HideControls(params Control[] controls) {
        SetVisibleControls(false, controls);
    }

    internal static void ResetControlText(params Control[] controls) {
        foreach (Control control in controls) {
            control.ResetText();
        }
    }

    /// <summary>
    /// Inserts a space before each uppercase letter, then trims the leading space. i counts the
    /// spaces inserted so far, so j+i is where text[j] now sits. Example: "FirstName": F goes in
    /// and a space is inserted at 0, giving " F"; at N, j=5, the space goes in at 6, giving " First
    /// N"; the result is trimmed to "First Name". Consecutive capitals each get a space, so "ID"
    /// becomes "I D".
    /// </summary>
    internal static string SplitCamelCase(string text) {
        StringBuilder s = new StringBuilder();
        int i = 0;
        for (int j = 0; j < text.Length; j++) {
            s.Append(text[j]);
            if (char.IsUpper(text[j])) {
                s.Insert(j + i++, ' ');
            }
        }
        return s.ToString().TrimStart();
    }

    /// <summary>
    /// Reset all supplied NumericUpDowns
    /// </summary>
    internal static void ResetNumericUpDowns(params NumericUpDown[] controls) {
        foreach (NumericUpDown upDown in controls) {
            ControlExtensions.ClearValue(upDown);
        }
    }

    /// <summary>
    /// Reset all NumericUpDowns within a control
    /// </summary>
    internal static void ResetNumericUpDownTree(Control control) {
        // Recurses through the tree. The control itself is cleared if it is a NumericUpDown, then
        // each child subtree is handled, so nested containers at any depth are covered.
        if (control is NumericUpDown nud) {
            ControlExtensions.ClearValue(nud);
        }

        foreach (Control ctrl in control.Controls.OfType<Control>()) {
            ResetNumericUpDownTree(ctrl);
        }
    }

    /// <summary>
    /// Lazily yields the control and then its descendants, depth first with each parent before its
    /// children, each converted with as TControl.
    /// </summary>
    internal static IEnumerable<TControl> DescendantControls<TControl>(this Control control) where TControl : Control {
        yield return control as TControl;

        foreach (Control control2 in control.Controls) {
            foreach (TControl item in control2.DescendantControls<TControl>()) {
                yield return item;
            }
        }
    }

    /// <summary>
    /// Built from Settings.Default on each read, so a changed setting is seen on the next access.
    /// Days come from DSTDays, the time of day from DSTHours and DSTMinutes, and seconds are always
    /// zero.
    /// </summary>
    internal static LongTimeSpan DaylightSavingStart {
        get {
            Settings settings = Settings.Default;
            return new LongTimeSpan {
                Days = settings.DSTDays,
                Time = new TimeSpan(settings.DSTHours, settings.DSTMinutes, 0)
            };
        }
    }

    /// <summary>
    /// Same shape as DaylightSavingStart, read from the DRT settings.
    /// </summary>
    internal static LongTimeSpan DaylightSavingEnd {
        get {
            Settings settings = Settings.Default;
            return new LongTimeSpan {
                Days = settings.DRTDays,
                Time = new TimeSpan(settings.DRTHours, settings.DRTMinutes, 0)
            };
        }
    }

    /// <summary>
    /// True when the license manager reports design-time use, or else when the process name,
    /// lowercased with the invariant culture, contains a resource marker.
    /// </summary>
    internal static bool IsDesignTimeProcess {
        get {
            bool designMode = LicenseUsageMode.Designtime == LicenseManager.UsageMode;
            if (!designMode) {
                using (Process currentProcess = Process.GetCurrentProcess()) {
                    designMode = currentProcess.ProcessName.ToLowerInvariant().Contains(ResourceStrings.GetString2(13284));
                }
            }

            return designMode;
        }
    }

    /// <summary>
    /// Checks run from broadest to most specific: the process-wide check, the control's own site,
    /// each ancestor's site, and finally Assembly.GetEntryAssembly, which returns null when managed
    /// code is loaded by an unmanaged host.
    /// </summary>
    internal static bool IsInDesignMode(this Control control) {

        if (IsDesignTimeProcess) {
            return true;
        }

        // A control created at runtime has a null Site, which the null-conditional turns into a
        // non-true result.
        if (control.Site?.DesignMode == true) {
            return true;
        }

        // Controls inside a sited container need not be sited themselves, so the parent chain is
        // walked up to the top.
        Control parent = control.Parent;
        while (parent != null) {
            if (parent.Site?.DesignMode == true) {
                return true;
            }

            parent = parent.Parent;
        }

        if (Assembly.GetEntryAssembly() == null) {
            return true;
        }

        return false;
    }

    internal static bool IsForegroundProcess
    {
        get {
            IntPtr foregroundWindow = WinFormsHelpers.GetForegroundWindow();
            if (foregroundWindow == IntPtr.Zero)
                return false;
            // Compares process ids: the foreground window belongs to this process only when both
            // ids match.
            int processId = Process.GetCurrentProcess().Id;
            int foregroundProcessId;
            WinFormsHelpers.GetWindowThreadProcessId(foregroundWindow, out foregroundProcessId);
            return foregroundProcessId == processId;
        }
    }

    /// <summary>
    /// Returns the first open form that is a TForm or derived from it, in Application.OpenForms
    /// order, or null when none is open.
    /// </summary>
    internal static TForm FindOpenForm<TForm>() where TForm : System.Windows.Forms.Form {
        return Application.OpenForms.OfType<TForm>().FirstOrDefault();
    }

    /// <summary>
    /// Formats accepted by ConvertText for both source and target.
    /// </summary>
    public enum TextFormat2
    {
        Rtf = 0,
        PlainText = 1,
        Html = 2,
    }
}
}
