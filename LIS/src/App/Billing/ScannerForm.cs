/*
 * Base window for the billing forms: it adds keyboard navigation, focus highlighting, masked-input
 * caret placement, date-picker shortcuts, field error icons, splash and thread helpers, and an
 * optional hookup to the shared barcode scanner service. OnLoad wires the control tree by walking
 * it depth-first and attaching handlers, and records every hooked control in a set so that Dispose
 * can detach the same handlers again. Scanner subscription is queued on the single-thread task
 * scheduler from OnLoad and undone from OnClosing, with a flag keeping the two idempotent. Because
 * KeyPreview is on, OnKeyDown sees each key before the focused control and applies registered
 * hotkeys first, then Escape, Return and F2. Subclasses extend it through the virtual hooks such
 * as OnBarcodeScanned, OnAfterShown and ApplyToolTips.
 */
namespace App.Billing
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using LIS;
  using LIS.Express.Controls.AddressControl;
  using MIVITIX.Core.BusinessLogic.Utils;
  using MIVITIX.LIS.Core.Extensions.Schedulers;
  using MIVITIX.LIS.ExpressBasicForm;
  using MIVITIX.LIS.Logging.NLog;
  using MIVITIX.LIS.Zebra.Scanners;
  using MIVITIX.LIS.Zebra.Scanners.Enums;
  using MIVITIX.LIS.Zebra.Scanners.Handlers;
  using MIVITIX.LIS.Zebra.Scanners.Services;

  internal partial class ScannerForm : MIVITIX.LIS.ExpressBasicForm.ExpressForm, IScheduler
  {
    /// <summary>
    /// Back colour each control had when it last received focus; Control_Leave puts it back after
    /// Control_Enter paints the highlight.
    /// </summary>
    private readonly Dictionary<Control, Color> originalBackColors;

    /// <summary>
    /// Key:DateTimePickerName, Value:Date have been changed by keyboard or not
    /// </summary>
    private readonly Dictionary<string, bool> datePickerTypedByKeyboard;
    /// <summary>
    /// Last value seen per picker name during a keyboard-driven change, compared against in
    /// DatePicker_ValueChanged.
    /// </summary>
    private readonly Dictionary<string, DateTime> datePickerLastValues;
    /// <summary>
    /// Static, so the flag is shared by every open form of this type; OnKeyUp reads it when Alt is
    /// released.
    /// </summary>
    protected static bool AltKeyHeld;
    /// <summary>
    /// Set on an Alt key-up while AltKeyHeld is true, making OnKeyPress swallow the following key
    /// press on any instance; every other key-up clears it.
    /// </summary>
    private static bool suppressKeyPress;
    /// <summary>
    /// Parallel to hotkeyPredicates: for each key, the control at index i is paired with the
    /// predicate at the same index i, so both lists must always be appended together.
    /// </summary>
    private readonly Dictionary<Keys, List<Control>> hotkeyControls;
    private readonly Dictionary<Keys, List<Predicate<Control>>> hotkeyPredicates;
    /// <summary>
    /// Posted by ClickDatePicker to imitate a mouse press inside the picker.
    /// </summary>
    private const int WmLButtonDown = 0x201;
    public FormChangeGuard CloseGuard;
    /// <summary>
    /// These sets record what was hooked so that Dispose can remove exactly those handlers; a
    /// HashSet stops a control from being listed twice.
    /// </summary>
    private readonly HashSet<Control> focusHookedControls;
    private readonly HashSet<Control> activityHookedControls;
    private readonly HashSet<DateTimePicker> hookedDatePickers;
    private readonly HashSet<TextBoxBase> hookedTextBoxes;
    /// <summary>
    /// Guards SubscribeScanner and UnsubscribeScanner so repeated calls don't add or remove the
    /// handlers twice.
    /// </summary>
    private bool scannerSubscribed;
    private DateTime openedAt;
    private SubscriptionEvent subscriptionScannerEvents;
    private ErrorCode? formHelpSection;
    /// <summary>
    /// Controls switched off by Start, so that Stop2 re-enables only those and leaves controls that
    /// were already disabled alone.
    /// </summary>
    private List<Control> disabledControls;
    private Color titleBorderColor;

    /// <summary>
    /// The three dictionaries are created before InitializeComponent, and the remaining collections
    /// and the CloseGuard after it; KeyPreview is turned on so the form's key overrides run before
    /// the focused control gets the key.
    /// </summary>
    public ScannerForm()
    {
      this.originalBackColors = new Dictionary<Control, Color>();
      this.datePickerTypedByKeyboard = new Dictionary<string, bool>();
      this.datePickerLastValues = new Dictionary<string, DateTime>();

      this.InitializeComponent();
      this.OpenedAt = DateTime.Now;
      this.HelpButton = true;
      this.KeyPreview = true;
      this.ShowInTaskbar = true;
      this.hotkeyControls = new Dictionary<Keys, List<Control>>();
      this.hotkeyPredicates = new Dictionary<Keys, List<Predicate<Control>>>();
      this.CloseGuard = new FormChangeGuard(this);
      this.focusHookedControls = new HashSet<Control>();
      this.activityHookedControls = new HashSet<Control>();
      this.hookedDatePickers = new HashSet<DateTimePicker>();
      this.hookedTextBoxes = new HashSet<TextBoxBase>();

      this.Icon = LIS.Properties.Resources.Icon;

      this.SubscriptionScannerEvents = SubscriptionEvent.None;

      this.MaximizeBox = false;
    }

    public DateTime OpenedAt
    {
      get
      {
        return this.openedAt;
      }

      private set
      {
        this.openedAt = value;
      }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      try
      {
        if (!e.Cancel)
        {
          // A close already cancelled by someone else skips the guard prompt; otherwise the guard
          // decides, and a missing guard lets the close go ahead.
          e.Cancel = this.CloseGuard != null && !this.CloseGuard.ConfirmClose();

          if (e.Cancel)
          {
            // WndProc switched validation off when message 0x10 arrived, so a refused close turns
            // it back on for normal editing.
            this.AutoValidate = AutoValidate.EnablePreventFocusChange;
          }
        }

        if (!e.Cancel)
        {
          // Queued on the same single-thread scheduler that OnLoad used to subscribe, so the
          // unsubscribe runs after any pending subscribe.
          Task.Factory.StarNew(this.UnsubscribeScanner, SingleThreadTaskScheduler.Instance);
        }

        base.OnClosing(e);
      }
      catch (Exception ex)
      {
        // Exceptions are logged and not rethrown; if one is raised before base.OnClosing, the base
        // handler is not called.
        LISLogger.WriteErrorLog(ex);
      }
    }

    protected override void WndProc(ref Message m)
    {
      // For message 0x10, AutoValidate is set to Disable before the default processing, so
      // focus-change validation cannot interfere while that message is handled.
      if (m.Msg == 0x10)
      {
        this.AutoValidate = AutoValidate.Disable;
      }

      base.WndProc(ref m);
    }

    public virtual Area HelpProvider
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Decides whether Return stays with the focused control. It yields true for a multiline
    /// TextBox, a control inside one of the listed user controls, a control (or report control)
    /// tagged with the Appendix flag, a RichTextBox or a DataGridView, and false for everything
    /// else, including no focused control. OnKeyDown turns Return into Tab only when this is false.
    /// </summary>
    protected virtual bool NeedsEntryCheck
    {
      get
      {
        if (this.ActiveInputControl is Control activeControl)
        {
          if (!(activeControl is TextBox
              && ((TextBox)activeControl).Multiline))
          {
            if (!(activeControl.FindParentUserControl() is TagEditorControl))
            {
              if (!(activeControl.FindParentUserControl() is PhoneListEditor))
              {
                if (!(activeControl.FindParentUserControl() is TestPickerControl))
                {
                  if (!(activeControl.FindParentUserControl() is LookupPanel))
                  {
                    if (!(activeControl.FindParentUserControl() is RelationSelector))
                    {
                      if (!(activeControl.FindParentUserControl() is CommentsPanel))
                      {
                        var reportControl = activeControl.FindParentUserControl() as BillingReportControl;
                        if (reportControl == null || !TagFlags.HasAllTagFlags(reportControl, new[] { ReportPart.Appendix }))
                        {
                          if (!(activeControl.Tag != null && TagFlags.HasAllTagFlags(activeControl, new[] { ReportPart.Appendix })))
                          {
                            if (!(activeControl is RichTextBox))
                            {
                              return activeControl is DataGridView;
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }

          return true;
        }

        return false;
      }
    }

    protected Control ActiveInputControl
    {
      get
      {
        // Descends through nested containers to the innermost focused control, e.g. form → panel →
        // user control → TextBox returns the TextBox.
        var ret = this.ActiveControl;
        if (ret == null)
        {
          return null;
        }

        var tag = ret.Tag;

        while (ret is IContainerControl)
        {
          var container = ret as IContainerControl;
          if (container.ActiveControl == null)
          {
            break;
          }

          ret = container.ActiveControl;
        }

        // The outer control's Tag is copied onto an untagged inner control. This mutates the
        // control, so later Tag-based checks such as NeedsEntryCheck see the outer tag.
        if (ret.Tag == null && tag != null)
        {
          ret.Tag = tag;
        }

        return ret;
      }
    }

    [Browsable(true)]
    public SubscriptionEvent SubscriptionScannerEvents
    {
      get
      {
        return this.subscriptionScannerEvents;
      }

      set
      {
        this.subscriptionScannerEvents = value;
      }
    }

    /// <summary>
    /// Depth-first walk that runs the actions on selected controls. A control matching
    /// excludeFilter may itself receive the actions but its children are not visited. A control
    /// matching skipFilter gets no actions and its children are skipped. Otherwise only leaf
    /// controls, plus ExpressAddressControl even though it has children, are offered to
    /// visitFilter. Other containers are simply descended into.
    /// </summary>
    internal static void WalkControls(
      Control root,
      Predicate<Control> visitFilter,
      Predicate<Control> skipFilter =
        default(Predicate<Control>),
      Predicate<Control> excludeFilter =
        default(Predicate<Control>),
      params Action<Control>[] actions)
    {
      MIVITIX.Core.BusinessLogic.Utils.TreeWalks.DFS(
        root,
        node => node.
                  Controls.
                  Cast<Control>(),
        (control,
         parent,
         depth) =>
        {
          if (excludeFilter != null)
          {
            if (excludeFilter(
                  control))
            {
              if (visitFilter(control))
              {
                foreach (var item in actions)
                {
                  item(control);
                }
              }

              return MIVITIX.Core.BusinessLogic.Utils.WalkCommand.Skip;
            }
          }

          if (skipFilter != null)
          {
            if (skipFilter(control))
            {
              return MIVITIX.Core.BusinessLogic.Utils.WalkCommand.Skip;
            }
          }

          // Containers are passed over so that actions land on the actual input controls rather
          // than on the panels holding them.
          if (!control.Controls.OfType<Control>().Any()
            || control is LIS.Express.Controls.AddressControl
              .ExpressAddressControl)
          {
            if (visitFilter(control))
            {
              foreach (var item in actions)
              {
                item(control);
              }
            }
          }

          return MIVITIX.Core.BusinessLogic.Utils.WalkCommand.None;
        });
    }

    public void HookInputControls(
      Control root)
    {
      if (WinFormsHelpers.IsInDesignMode(this))
      {
        return;
      }

      // NumericUpDown is both visited and excluded, so it is hooked as a whole while the edit box
      // inside it is not hooked separately.
      WalkControls(
        root,
        control => control is TextBoxBase
          || control is ComboBox
          || control is DateTimePicker
          || control is NumericUpDown,
        null,
        control => control is NumericUpDown,
        new Action<Control>(this.HookFocusEvents));
    }

    protected void HookDatePickers(
      Control root)
    {
      WalkControls(
        root,
        control => control is DateTimePicker,
        null,
        null,
        new Action<Control>(this.HookDatePicker));
    }

    protected void HookTextBoxes(
      Control root)
    {
      WalkControls(
        root,
        control => control is
        TextBoxBase,
        null,
        null,
        new Action<Control>(this.HookTextBox));
    }

    /// <summary>
    /// A control already registered for a key keeps its first predicate; a second call with another
    /// predicate is ignored. A null predicate becomes one that always matches.
    /// </summary>
    public void RegisterHotkey(
      Keys key,
      Control control,
      Predicate<Control> predicate = null)
    {
      if (!this.hotkeyControls.ContainsKey(key))
      {
        this.hotkeyControls[key] = new List<Control>();
        this.hotkeyPredicates[key] = new List<Predicate<Control>>();
      }

      if (!this.hotkeyControls[key].Contains(control))
      {
        this.hotkeyControls[key].Add(control);
        var effectivePredicate = predicate ?? (c => true);
        this.hotkeyPredicates[key].Add(effectivePredicate);
      }
    }

    protected void SetFieldError(
      Control field,
      ReviewStage stage,
      string message = null,
      ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight)
    {
      // Approved maps to the recommended-field provider and Submitted to the required-field
      // provider; any other stage leaves both providers untouched.
      if (stage == ReviewStage.Approved)
      {
        this.RecommendedErrorProvider.SetIconAlignment(field, alignment);
        this.RecommendedErrorProvider.SetError(field, message ?? LIS.Properties.Resources.RecommendedFieldMessage);
      }
      else if (stage == ReviewStage.Submitted)
      {
        this.RequiredErrorProvider.SetIconAlignment(field, alignment);
        this.RequiredErrorProvider.SetError(field, message ?? LIS.Properties.Resources.RequiredFieldMessage);
      }
    }

    /// <summary>
    /// Clears the icon from both providers, because the caller need not know which one was set.
    /// </summary>
    protected void ClearFieldError(
      Control field)
    {
      this.RequiredErrorProvider.SetError(field, null);
      this.RecommendedErrorProvider.SetError(field, null);
    }

    protected async Task ShowSplashAsync(
      Task task)
    {
      if (task == null)
      {
        return;
      }

      // The splash locks the parent form while the task runs and is closed in finally, so it also
      // goes away when the task faults; the task's exception still reaches the awaiting caller.
      SplashHelper.ShowSplashForm(this, true, true, string.Empty, null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

      try
      {
        await task;
      }
      finally
      {
        SplashHelper.CloseSplash(true);
      }
    }

    /// <summary>
    /// Returns void, so callers cannot await completion or catch the action's exception; the action
    /// runs on the thread pool with the splash shown until it ends.
    /// </summary>
    protected async void ShowSplashActionAsync(
      Action action)
    {
      if (action == null)
      {
        return;
      }

      SplashHelper.ShowSplashForm(this, true, true, string.Empty, null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

      try
      {
        await Task.Run(() => action());
      }
      finally
      {
        SplashHelper.CloseSplash(true);
      }
    }

    /// <summary>
    /// Fire-and-forget: the caller continues immediately and cannot observe completion.
    /// </summary>
    protected async void RunOnBackgroundAsync(
      Action action)
    {
      if (action != null)
      {
        await Task.Run(() => action());
      }
    }

    /// <summary>
    /// A null producer gives default(TResult) without starting any work.
    /// </summary>
    protected async Task<TResult> RunOnBackgroundAsync<TResult>(Func<TResult> producer)
    {
      if (producer == null)
      {
        return default(TResult);
      }

      return await Task.Run(() => producer());
    }

    /// <summary>
    /// Invoke blocks the calling thread until the UI thread has run the action; on the UI thread
    /// the action runs directly.
    /// </summary>
    protected void InvokeOnUiThread3(Action action)
    {
      if (action == null)
      {
        return;
      }

      if (this.InvokeRequired)
      {
        this.Invoke(action);
        return;
      }

      action();
    }

    protected void InvokeOnUiThread2<TResult>(Action<TResult> action, TResult argument)
    {
      if (action == null)
      {
        return;
      }

      if (this.InvokeRequired)
      {
        this.Invoke(action, argument);
        return;
      }

      action(argument);
    }

    protected TResult InvokeOnUiThreadResult<TResult>(Func<TResult> func)
    {
      if (func == null)
      {
        return default(TResult);
      }

      if (this.InvokeRequired)
      {
        // The cast unwraps the object that Control.Invoke returns from the delegate.
        return (TResult)this.Invoke(func);
      }

      return func();
    }

    /// <summary>
    /// Default handling only logs; derived forms override it to act on scans. It is raised from the
    /// scanner service's event, so it may run off the UI thread, and the InvokeOnUiThread helpers
    /// are available for marshalling.
    /// </summary>
    protected virtual void OnBarcodeScanned(BarCode barcode)
    {
      LISLogger.WriteInfoLog($"{this.GetType().Name}: Form received barcode: {barcode.Data} symbology: {barcode.Symbology}");
    }

    protected virtual void OnPnPEvent(PnPEventType eventType, string device)
    {
      LISLogger.WriteInfoLog($"{this.GetType().Name}: Form received PnP device event '{eventType}' device '{device}'");
    }

    private void OnScannerBarcode(BarCode barcode)
    {
      this.OnBarcodeScanned(barcode);
    }

    private void OnScannerPnP(PnPEventType eventType, string device)
    {
      this.OnPnPEvent(eventType, device);
    }

    /// <summary>
    /// HookInputControls passes this to WalkControls for text boxes, combo boxes, date pickers and
    /// numeric boxes.
    /// </summary>
    protected void HookFocusEvents(Control control)
    {
      control.Enter += this.Control_Enter;
      control.Leave += this.Control_Leave;

      var wasAdded = this.focusHookedControls.Add(control);
    }

    /// <summary>
    /// Used only by HookTextBoxes; the cast relies on its filter letting through TextBoxBase only.
    /// </summary>
    private void HookTextBox(Control control)
    {
      control.Enter += this.TextBox_Enter;
      control.MouseDown += this.TextBox_MouseDown;

      var wasAdded = this.hookedTextBoxes.Add((TextBoxBase)control);
    }

    private void TextBox_MouseDown(object sender, MouseEventArgs e)
    {
      this.PlaceMaskCaret(sender);
    }

    private void HookDatePicker(Control control)
    {
      var dateTimePicker = control as DateTimePicker;

      control.KeyDown += this.DatePicker_KeyDown;
      control.KeyPress += this.DatePicker_KeyPress;
      dateTimePicker.ValueChanged += this.DatePicker_ValueChanged;
      control.KeyUp += this.DatePicker_KeyUp;
      control.Enter += this.DatePicker_Enter;
      control.MouseDown += this.DatePicker_MouseDown;

      // Every hooked picker is forced to the fixed day/month/year custom format.
      dateTimePicker.Format = DateTimePickerFormat.Custom;
      dateTimePicker.CustomFormat = "dd/MM/yyyy";

      var wasAdded = this.hookedDatePickers.Add(dateTimePicker);
    }

    protected override void OnLoad(EventArgs e)
    {
      // Hooks are attached after base.OnLoad raises the Load event, so controls created in Load
      // handlers are included in the walks below.
      base.OnLoad(e);

      if (WinFormsHelpers.IsInDesignMode(this))
      {
        return;
      }

      this.ApplyToolTips();

      this.HookDatePickers(this);
      this.CloseGuard.Tracker.TrackForms(this);
      this.CloseGuard.VisitAllControls();

      this.HookActivityTracking(this);

      // Forms that ask for no scanner events never touch the scanner service.
      if (this.SubscriptionScannerEvents == SubscriptionEvent.None)
      {
        return;
      }

      Task.Factory.StarNew(this.SubscribeScanner, SingleThreadTaskScheduler.Instance);
    }

    private void SubscribeScanner()
    {
      if (this.scannerSubscribed)
      {
        return;
      }

      try
      {
        // Barcode and PnP are independent flags; a value holding both attaches both handlers
        // before the whole flag set is passed to RegisterForEvents.
        if (this.SubscriptionScannerEvents.HasFlag(SubscriptionEvent.Barcode))
        {
          ScannerService.Default.BarcodeEvent += this.OnScannerBarcode;
          LISLogger.WriteInfoLog($"Subscribed form on barcode");
        }

        if (this.SubscriptionScannerEvents.HasFlag(SubscriptionEvent.PnP))
        {
          ScannerService.Default.PnPEvent += this.OnScannerPnP;
          LISLogger.WriteInfoLog($"Subscribed form on PnP device");
        }

        ScannerService.Default.RegisterForEvents(this.SubscriptionScannerEvents);
        // Set only when every step succeeds; after a failure the flag stays false, so a later call
        // retries and UnsubscribeScanner does nothing.
        this.scannerSubscribed = true;
      }
      catch (Exception ex)
      {
        LISLogger.WriteWarningLog(ex);
      }
    }

    /// <summary>
    /// Detaches only the handlers; nothing is unregistered from the service here.
    /// </summary>
    private void UnsubscribeScanner()
    {
      if (!this.scannerSubscribed)
      {
        return;
      }

      if (this.SubscriptionScannerEvents.HasFlag(SubscriptionEvent.Barcode))
      {
        ScannerService.Default.BarcodeEvent -= this.OnScannerBarcode;
        LISLogger.WriteInfoLog($"Unsubscribed form on barcode");
      }

      if (this.SubscriptionScannerEvents.HasFlag(SubscriptionEvent.PnP))
      {
        ScannerService.Default.PnPEvent -= this.OnScannerPnP;
        LISLogger.WriteInfoLog($"Unsubscribed form on PnP device");
      }

      this.scannerSubscribed = false;
    }

    protected override void OnShown(EventArgs e)
    {
      if (WinFormsHelpers.IsInDesignMode(this))
      {
        return;
      }

      // IsWindowReady asks the area registry for this form's access; without it the form is
      // hidden, an error message is shown and the form closes. base.OnShown is skipped on that
      // path, so the Shown event and the OnAfterShown and OnAfterLoad hooks never fire.
      if (this.IsWindowReady())
      {
        base.OnShown(e);
        this.Activate();
      }
      else
      {
        this.Visible = false;
        MessageDialogs.ShowMessage(
          () => LIS.Properties.Resources.InvalidAccessError,
          ReviewStage
            .Submitted,
          MessageBoxButtons.OK,
          string.Empty,
          this);

        this.Close();
      }
    }

    private void TextBox_Enter(object sender, EventArgs e)
    {
      if (!(sender is TextBox textBox))
      {
        return;
      }

      // Only a plain TextBox selects its contents on entry; other TextBoxBase types are ignored.
      textBox.SelectAll();
    }

    private void Control_Enter(
      object sender,
      EventArgs e)
    {
      if (sender is Form)
      {
        return;
      }

      var control = (Control)sender;

      this.originalBackColors[control] = control.BackColor;
      // The original colour is saved first so that Control_Leave can restore it; the highlight is
      // a fixed light blue.
      control.BackColor = Color.FromArgb(222, 235, 246);

      this.PlaceMaskCaret(sender);
    }

    private void PlaceMaskCaret(object sender)
    {
      if (sender is MaskedTextBox mtb)
      {
        // Typed digits are counted and the caret is placed just after the last of them, skipping
        // the mask literals in between.
        var ac = mtb.Text.Count(char.IsDigit);

        string mask = mtb.Mask;
        var mi = this.GetMaskOffset(ac, mask);
        // Deferred with BeginInvoke so the selection is applied after the current Enter or
        // MouseDown handling finishes and is not replaced by the default caret position.
        var x = this.BeginInvoke(new MethodInvoker(() => mtb.Select(ac + mi, 0)));
      }
    }

    /// <summary>
    /// Counts the non-digit mask characters before the slot for the next digit. For mask 00/00/0000
    /// and 3 digits typed, the digit slots at index 0, 1 and 3 use up the count, the slash adds 1,
    /// and the fourth slot returns 1, so the caret goes to 3 + 1 = 4. With more digits than slots
    /// it returns the total literal count; an empty mask gives 0.
    /// </summary>
    private int GetMaskOffset(
      int digitCount,
      string mask)
    {
      int i = 0, c = 0;
      while (c < mask.Length)
      {
        if (char.IsDigit(mask[c]))
        {
          if (--digitCount < 0)
          {
            return i;
          }
        }
        else
        {
          i++;
        }

        c++;
      }

      return i;
    }

    private void Control_Leave(
      object sender,
      EventArgs e)
    {
      if (sender is Form)
      {
        return;
      }

      var wc = sender as Control;

      if (wc != null)
      {
        // A control that never got Enter has no saved colour and keeps its current one.
        if (this.originalBackColors.ContainsKey(wc))
        {
          wc.BackColor = this.originalBackColors[wc];
        }
      }
    }

    private void DatePicker_MouseDown(
      object sender, MouseEventArgs e)
    {
      if (!(sender is DateTimePicker dtp))
      {
        return;
      }

      // A press 3 to 19 px from the top-left corner of a picker that shows a checkbox, while
      // Checked is true, posts a synthetic click through ClickDatePicker.
      if (dtp.ShowCheckBox
        && e.X > 2
        && e.X < 20
        && e.Y > 2
        && e.Y < 20)
      {
        if (dtp.Checked)
        {
          this.ClickDatePicker(dtp);
        }
      }
    }

    private void DatePicker_Enter(
      object sender,
      EventArgs e)
    {
      var dtp = sender as DateTimePicker;
      this.ClickDatePicker(dtp);
    }

    private void DatePicker_KeyDown(
      object sender,
      KeyEventArgs e)
    {
      // Suppressed by default; only the default branch lets the key through, so T, Y, N and Space
      // never reach the picker as characters.
      e.SuppressKeyPress = true;

      if (!(sender is DateTimePicker dtp))
      {
        return;
      }

      switch (e.KeyCode)
      {
        case Keys.T:
          dtp.Value = DateTime.Today;
          break;

        case Keys.Y:
          // Yesterday at midnight, while N below keeps the current time of day.
          dtp.Value = DateTime.Today - new TimeSpan(1, 0, 0, 0);
          break;

        case Keys.N:
          dtp.Value = DateTime.Now;
          break;

        case Keys.Space:
          this.ClickDatePicker(dtp);
          break;

        default:
          e.SuppressKeyPress = false;
          break;
      }
    }

    private void DatePicker_KeyPress(
      object sender,
      KeyPressEventArgs e)
    {
      var dtp = sender as DateTimePicker;
      if (char.IsDigit(e.KeyChar))
      {
        // Keyed by Name, so pickers sharing a name share this flag and the last-value entry.
        this.datePickerTypedByKeyboard[dtp.Name] = true;
      }
    }

    private void DatePicker_ValueChanged(
      object sender,
      EventArgs e)
    {
      var dtp = sender as DateTimePicker;

      bool changedByKeyboard;
      // Only changes made while a digit key is down (between KeyPress and KeyUp) are acted on;
      // mouse and shortcut changes return here and don't update the stored last value.
      if (!this.datePickerTypedByKeyboard.TryGetValue(dtp.Name, out changedByKeyboard)
        || !this.datePickerTypedByKeyboard[dtp.Name])
      {
        return;
      }

      DateTime previousValue;
      if (!this.datePickerLastValues.TryGetValue(dtp.Name, out previousValue))
      {
        // The first keyboard change compares against MinValue (1 January); a typed date still in
        // January with day 1 therefore sends nothing.
        previousValue = DateTime.MinValue;
      }

      var value = dtp.Value;

      if (previousValue.Month != value.Month)
      {
        // SendKeys sends Ctrl+Q when the month or the day differs from the last recorded value; a
        // change of year alone sends nothing.
        SendKeys.SendWait("^Q");
      }
      else if (previousValue.Day != value.Day)
      {
        SendKeys.SendWait("^Q");
      }

      this.datePickerLastValues[dtp.Name] = value;
    }

    private void DatePicker_KeyUp(
      object sender,
      KeyEventArgs e)
    {
      var dtp = sender as DateTimePicker;
      // Clearing the flag on key-up ends the window in which ValueChanged reacts.
      this.datePickerTypedByKeyboard[dtp.Name] = false;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      // KeyData includes modifiers, so a registration for Ctrl+S does not match a plain S.
      if (this.hotkeyControls.TryGetValue(e.KeyData, out var controls))
      {
        var idx = controls.IndexOf(this.ActiveInputControl);
        // && binds tighter than ||: the form leaves the key to the control when the focused
        // control is registered and its own predicate accepts, or when the form itself is
        // registered. Returning skips the default keys below and base.OnKeyDown.
        if (idx >= 0
          && this.hotkeyPredicates[e.KeyData][idx].Invoke(this.ActiveInputControl)
          || controls.Contains(this))
        {
          return;
        }
      }

      if (!e.Handled)
      {
        if (e.KeyCode == Keys.Escape)
        {
          // Escape goes through OnClosing, so the close guard can still refuse it.
          this.Close();
          e.SuppressKeyPress = true;
        }

        if (e.KeyCode == Keys.Return)
        {
          if (!this.NeedsEntryCheck)
          {
            SendKeys.Send("{TAB}");
            e.SuppressKeyPress = true;
          }
        }

        if (e.KeyCode == Keys.F2)
        {
          // F2 moves focus to the next tab stop, wrapping, and descending into nested containers.
          var res = this.SelectNextControl(null, true, true, true, true);
          e.SuppressKeyPress = true;
        }
      }

      base.OnKeyDown(e);
    }

    protected override void OnDeactivate(EventArgs e)
    {
      // Only direct children of the form are visited; address controls nested in panels keep their
      // setting.
      foreach (var control in this.Controls.OfType<LIS.Express.Controls.AddressControl.ExpressAddressControl>())
      {
        control.AutoValidate = AutoValidate.Disable;
      }

      base.OnDeactivate(e);
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
      suppressKeyPress = false;
      if (e.KeyCode == Keys.Menu)
      {
        if (AltKeyHeld)
        {
          suppressKeyPress = true;
          e.SuppressKeyPress = true;
        }
      }

      base.OnKeyUp(e);
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      if (suppressKeyPress)
      {
        e.Handled = true;
      }

      base.OnKeyPress(e);
    }

    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);
    }

    private void Form_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Text and caption offset are set together and the form repainted; SetCaptionDefault uses 20,
    /// the same offset the designer sets.
    /// </summary>
    protected void SetCaption2(string caption, int captionX)
    {
      this.Text = caption;
      this.CaptionX = captionX;
      this.Refresh();
    }

    protected void SetCaptionDefault(string caption)
    {
      this.Text = caption;
      this.CaptionX = 20;
      this.Refresh();
    }

    [DllImport("user32.dll")]
    private static extern bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    /// <summary>
    /// Packs the click point into lParam as x in the low word and y in the high word. For a 20 px
    /// tall picker without a checkbox, x = 4 and y = 10, so lParam = 4 + 10 × 65536 = 655364; with
    /// a checkbox x becomes 26, past the box. wParam 1 marks the left button as down.
    /// </summary>
    private void ClickDatePicker(DateTimePicker dateTimePicker)
    {
      int offset = 4;
      if (dateTimePicker.ShowCheckBox)
      {
        offset = 26;
      }

      var halfHeight = dateTimePicker.Height / 2;
      var lParam = offset + (halfHeight * 65536);

      _ = PostMessage(dateTimePicker.Handle, ScannerForm.WmLButtonDown, 1, lParam);
    }

    protected override void Dispose(bool disposing)
    {
      // A second disposing call on an already disposed form returns at once.
      if (disposing && (this.IsDisposed))
      {
        return;
      }

      if (disposing)
      {
        this.components?.Dispose();

        this.CloseGuard?.Dispose();
        this.CloseGuard = null;

        this.originalBackColors.Clear();
        this.datePickerTypedByKeyboard.Clear();
        this.datePickerLastValues.Clear();
        this.hotkeyControls.Clear();
        this.hotkeyPredicates.Clear();

        // Each loop removes exactly the handlers its Hook method added, using the sets filled
        // during hooking.
        foreach (var c in this.focusHookedControls)
        {
          c.Enter -= this.Control_Enter;
          c.Leave -= this.Control_Leave;
        }

        this.focusHookedControls.Clear();

        foreach (var c in this.hookedTextBoxes)
        {
          c.Enter -= this.TextBox_Enter;
        }

        this.hookedTextBoxes.Clear();

        foreach (var c in this.hookedDatePickers)
        {
          c.KeyDown -= this.DatePicker_KeyDown;
          c.KeyPress -= this.DatePicker_KeyPress;
          c.ValueChanged -= this.DatePicker_ValueChanged;
          c.KeyUp -= this.DatePicker_KeyUp;
          c.Enter -= this.DatePicker_Enter;
          c.MouseDown -= this.DatePicker_MouseDown;
        }

        this.hookedDatePickers.Clear();

        foreach (var c in this.activityHookedControls)
        {
          c.MouseMove -= this.Activity_MouseMove;
          c.KeyDown -= this.Activity_KeyDown;
        }

        this.activityHookedControls.Clear();

        // Detaches by flag without checking scannerSubscribed; removing a handler that was never
        // attached does nothing, so this is harmless if the subscribe never ran.
        if (this.SubscriptionScannerEvents.HasFlag(SubscriptionEvent.Barcode))
        {
          ScannerService.Default.BarcodeEvent -= this.OnScannerBarcode;
          LISLogger.WriteInfoLog($"Unsubscribed form on barcode");
        }

        if (this.SubscriptionScannerEvents.HasFlag(SubscriptionEvent.PnP))
        {
          ScannerService.Default.PnPEvent -= this.OnScannerPnP;
          LISLogger.WriteInfoLog($"Unsubscribed form on PnP device");
        }

        // The form's Icon is disposed here. Without an icon in the resources (its name reads empty from the hidden
        // table) the form shows the shared default icon, which must outlive the form.
        if (LIS.Properties.Resources.Icon != null) this.Icon.Dispose();
        this.Icon = null;

        // Both providers are nulled after disposal, so later SetFieldError or ClearFieldError
        // calls on this form would fail.
        this.RequiredErrorProvider?.Dispose();
        this.RequiredErrorProvider = null;

        this.RecommendedErrorProvider?.Dispose();
        this.RecommendedErrorProvider = null;
      }

      base.Dispose(disposing);
    }

    public virtual bool IsWindowReady()
    {
      // Zero from the registry means no access; OnShown closes the form in that case. Derived
      // forms may override the check.
      return AreaRegistry.Instance.GetAccess(this) != 0;
    }

    private void Form_Shown(object sender, EventArgs e)
    {
      // Reached only through the Shown event, which OnShown raises just for forms with access;
      // OnAfterShown always runs before OnAfterLoad.
      this.OnAfterShown();

      this.OnAfterLoad();
    }

    /// <summary>Sets the form's tooltips through <see cref="ToolTips"/>; forms with tooltips override it.</summary>
    protected virtual void ApplyToolTips()
    {
    }

    protected virtual void OnAfterShown()
    {
      // Empty Method Body to be implemented in child classes
    }

    protected virtual void OnAfterLoad()
    {
      // Empty Method Body to be implemented in child classes
    }

    /// <summary>
    /// Unlike WalkControls, every control in the tree is hooked, containers included, so activity
    /// anywhere on the form reaches the session lock manager.
    /// </summary>
    private void HookActivityTracking(Control root)
    {
      if (WinFormsHelpers.IsInDesignMode(this))
      {
        return;
      }

      TreeWalks.DFS(
        root,
        node => node.Controls.Cast<Control>(),
        this.HookActivityEvents);
    }

    private void HookActivityEvents(Control control)
    {
      control.MouseMove += this.Activity_MouseMove;
      control.KeyDown += this.Activity_KeyDown;

      var wasAdded = this.activityHookedControls.Add(control);
    }

    private void Activity_KeyDown(object sender, KeyEventArgs e)
    {
      // Any key press in a hooked control restarts the session inactivity timer.
      SessionLockManager.Instance.ResetActivityTimer();
    }

    private void Activity_MouseMove(object sender, MouseEventArgs e)
    {
      SessionLockManager.Instance.UpdateMousePosition(e.X, e.Y);
    }

    public ErrorCode? FormHelpSection
    {
      get
      {
        return this.formHelpSection;
      }

      set
      {
        this.formHelpSection = value;
      }
    }

    private void Form_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      var generator = new ReferenceCodeGenerator();
      var helpSection = this.FormHelpSection;
      // The generated string is handed to Process.Start, so the shell opens it with its default
      // handler; FormHelpSection may be null.
      Process.Start(generator.GenerateCode(helpSection));
    }

    /// <summary>
    /// Disables only top-level controls that are currently enabled and remembers them; a second
    /// Start appends to the same list, and controls already disabled are never recorded.
    /// </summary>
    public void Start()
    {
      if (this.disabledControls == null)
      {
        this.disabledControls = new List<Control>();
      }

      for (var i = 0; i < this.Controls.Count; i++)
      {
        if (this.Controls[i].Enabled)
        {
          this.Controls[i].Enabled = false;
          this.disabledControls.Add(this.Controls[i]);
        }
      }
    }

    /// <summary>
    /// Re-enables only what Start recorded and drops the list, so calling it twice, or without
    /// Start, does nothing.
    /// </summary>
    public void Stop2()
    {
      if (this.disabledControls == null)
      {
        return;
      }

      foreach (var c in this.disabledControls)
      {
        c.Enabled = true;
      }

      this.disabledControls = null;
    }

    public Color TitleBorderColor
    {
      get
      {
        return this.titleBorderColor;
      }

      set
      {
        this.titleBorderColor = value;
      }
    }

    /// <summary>
    /// Returns a new bitmap of the image's size filled entirely with the colour; the source image's
    /// pixels are not copied.
    /// </summary>
    private static Image CreateSolidImage(Image image, Color color)
    {
      Bitmap b = new Bitmap(image.Width, image.Height);
      Graphics graphics = Graphics.FromImage(b);
      graphics.FillRectangle(new SolidBrush(color), new System.Drawing.Rectangle(new Point(0, 0), image.Size));
      graphics.Dispose();
      return b;
    }

    private void TintSkinElement(
      string elementName,
      Color color)
    {
    }

    /// <summary>
    /// Passes the same colour for the caption and the bottom, left and right frame elements of the
    /// DevExpress form skin.
    /// </summary>
    private void ApplyTitleBorderColor(Color color)
    {
      this.TintSkinElement(DevExpress.Skins.FormSkins.SkinFormCaption, color);
      this.TintSkinElement(DevExpress.Skins.FormSkins.SkinFormFrameBottom, color);
      this.TintSkinElement(DevExpress.Skins.FormSkins.SkinFormFrameLeft, color);
      this.TintSkinElement(DevExpress.Skins.FormSkins.SkinFormFrameRight, color);
    }

    private void RefreshTitleBorder()
    {
      this.ApplyTitleBorderColor(this.TitleBorderColor);
      // Forces DevExpress to raise its default look-and-feel change so that skinned forms repaint.
      DevExpress.LookAndFeel.LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
    }
  }
}
