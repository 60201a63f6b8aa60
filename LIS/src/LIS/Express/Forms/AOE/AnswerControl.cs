/*
 * Shows one reference-lab question in a DevExpress panel and lets the user edit its answer through
 * WinForms data bindings. Setting Question stores it and calls BindAnswer, which drops earlier
 * bindings and fills the read-only header fields. By AnswerType it then enables a free-text memo,
 * a fixed Yes/No checked list, or a checked list built from AnswerList, and it fills the apply-to
 * list from ApplyToSource. Edits reach the question object as they happen through
 * OnPropertyChanged bindings, not on Save. The m_MultiCheckedListBoxItemChecked flag is set during
 * binding and by Clear, and each popup reads it to decide whether the list allows only one check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace LIS.Express.Forms.AOE
{
    public class AnswerControl : ExpressControlBase
    {
        /// <summary>
        /// The bound question. Clear reads it to reset the multi-select flag.
        /// </summary>
        private ReferenceLabQuestion m_Answer;
        /// <summary>
        /// When true, the popup does not attach the one-check handler, so several items can stay
        /// checked. When false, each new check clears the others.
        /// </summary>
        private bool m_MultiCheckedListBoxItemChecked;
        private IContainer components;
        private PanelControl pnlAnswerControl;
        private SimpleButton btnSave;
        private TextEdit txtQuestionCode;
        private SimpleButton btnClear;
        private MemoEdit txtQuestionText;
        private CheckedComboBoxEdit cmbApplyTo;
        private CheckEdit chkRequired;
        private CheckedComboBoxEdit cmbSelectableAnswers;
        private MemoEdit txtAnswerText;
        private CheckEdit chkMultiSelect;
        private MemoEdit txtAnswerByText;
        private LabeledStatusBox lblHl7AnswerHeader;
        private LabeledStatusBox lblQuestionHeader;
        private LabeledStatusBox lblSelectableAnswers;
        private LabeledStatusBox lblApplyTo;
        private LabeledStatusBox lblAnswer;
        private LabeledStatusBox lblAnswerBy;

        public AnswerControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Raised by the Save button with this control as sender. The answer edits are already in
        /// the question through the bindings.
        /// </summary>
        public event EventHandler AnswerSaved;

        /// <summary>
        /// Setting a question rebinds every control right away.
        /// </summary>
        internal ReferenceLabQuestion Question
        {
            get
            {
                return this.m_Answer;
            }
            set
            {
                // The field is stored before binding, so Clear and later reads see the new
                // question even while BindAnswer runs.
                this.m_Answer = value;
                this.BindAnswer(value);
            }
        }

        /// <summary>
        /// Old bindings are removed before anything else, so controls stop writing into the
        /// previous question. A null question leaves the panel cleared and unbound.
        /// </summary>
        private void BindAnswer(ReferenceLabQuestion answer)
        {
            this.ClearAnswerBindings();
            if (answer == null)
            {
                return;
            }

            this.txtQuestionCode.Text = answer.QuestionCode;
            this.chkRequired.Checked = answer.Required;
            this.txtQuestionText.Text = answer.QuestionText;
            // Header values are copied once, not bound, because these editors are read-only and
            // only show the question.
            this.chkMultiSelect.Checked = answer.Multiple;
            // With OnPropertyChanged, every edit is written to AnswerText at once instead of on
            // leaving the field.
            Binding answerTextBinding = this.txtAnswerByText.DataBindings.Add("Text", answer, "AnswerText", true, DataSourceUpdateMode.OnPropertyChanged);

            // Text enables the free-text memo, Selection builds a fixed Yes/No list, and YesNo
            // builds its list from AnswerList. Any other value disables every answer input.
            switch (answer.AnswerType)
            {
                case AnswerType.Text:
                    this.cmbAnswerTextByTextAnswers(answer);
                    break;
                case AnswerType.Selection:
                    this.cmbAnswerTextBySelectableAnswers(answer);
                    break;
                case AnswerType.YesNo:
                    this.cmbAnswerTextByResponseAnswers(answer);
                    break;
                default:
                    this.cmbAnswerTextByDefaultAnswers();
                    break;
            }

            // Runs for every non-null question, whatever its AnswerType.
            this.BindAplyTo(answer);
        }

        private void BindAplyTo(ReferenceLabQuestion answer)
        {
            // The apply-to list is enabled only when ApplyToSource has text. Its items are the
            // ';'-separated parts, e.g. "A;B" gives two choices.
            int hasApplyToSource = string.IsNullOrEmpty(answer.ApplyToSource) ? 0 : 1;
            // Empty or null ApplyToSource leaves the list disabled and unbound. Its old items
            // stay, but the binding was already removed.
            this.cmbApplyTo.Enabled = hasApplyToSource != 0;
            if (hasApplyToSource == 0)
            {
                return;
            }

            // Empty segments are kept, so "A;;B" adds three items, one of them blank.
            List<string> list = answer.ApplyToSource.Split(';').ToList<string>() ?? new List<string>();
            this.cmbApplyTo.Properties.Items.Clear();

            // Several targets can be chosen at once. This is unlike the Yes/No list, which allows
            // one.
            this.cmbApplyTo.Properties.AllowMultiSelect = true;
            using (List<string>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    this.cmbApplyTo.Properties.Items.Add(new CheckedListBoxItem(current));
                }
            }

            // The binding is added after the items exist, so the bound ApplyTo value can match
            // them. SetEditValue then shows it right away.
            Binding applyToBinding = this.cmbApplyTo.DataBindings.Add("EditValue", answer, "ApplyTo", true, DataSourceUpdateMode.OnPropertyChanged);
            this.cmbApplyTo.SetEditValue(answer.ApplyTo);
        }

        private void cmbAnswerTextByTextAnswers(ReferenceLabQuestion answer)
        {
            // Only the memo takes input here. The checked list and the multi-select box stay off.
            this.txtAnswerText.Enabled = true;
            this.cmbSelectableAnswers.Enabled = false;
            this.chkMultiSelect.Enabled = false;
            // Both this memo and txtAnswerByText are bound to AnswerText, so typing in either
            // writes the same property.
            Binding answerTextBinding = this.txtAnswerText.DataBindings.Add("Text", answer, "AnswerText", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void cmbAnswerTextBySelectableAnswers(ReferenceLabQuestion answer)
        {
            // Yes/No questions are always single choice, so the multi-select flag is cleared and
            // the popup enforces one check.
            this.m_MultiCheckedListBoxItemChecked = false;
            this.txtAnswerText.Enabled = false;
            // The old bindings were removed before this runs, so emptying the memo here does not
            // clear the new question's AnswerText.
            this.txtAnswerText.Text = string.Empty;
            this.cmbSelectableAnswers.Enabled = true;
            this.cmbSelectableAnswers.Popup -= new EventHandler(this.cmbSelectableAnswers_Popup);
            this.cmbSelectableAnswers.Properties.Items.Clear();
            // Together with the one-check handler that the popup attaches while the flag is false,
            // this leaves at most one of Yes or No checked.
            this.cmbSelectableAnswers.Properties.AllowMultiSelect = false;
            this.cmbSelectableAnswers.Properties.SelectAllItemVisible = false;
            this.cmbSelectableAnswers.Properties.Items.AddRange(new CheckedListBoxItem[2]
            {
                new CheckedListBoxItem( "Yes"),
                new CheckedListBoxItem( "No")
            });
            // Removing the handler first and adding it here keeps exactly one subscription,
            // however many questions are bound.
            this.cmbSelectableAnswers.Popup += new EventHandler(this.cmbSelectableAnswers_Popup);

            this.chkMultiSelect.Enabled = false;
            this.chkMultiSelect.CheckState = CheckState.Unchecked;

            // A stale EditValue binding from an earlier question must go before rebinding, or
            // adding the new one would fail.
            Binding staleBinding = this.cmbSelectableAnswers.DataBindings["EditValue"];
            if (staleBinding != null)
            {
                this.cmbSelectableAnswers.DataBindings.Remove(staleBinding);
            }

            // With one item checked, EditValue is that item's text, so AnswerText becomes "Yes" or
            // "No".
            this.cmbSelectableAnswers.DataBindings.Add("EditValue", answer, "AnswerText", true, DataSourceUpdateMode.OnPropertyChanged);
            // Pushes the current answer into the editor now instead of waiting for the binding to
            // refresh.
            this.cmbSelectableAnswers.SetEditValue(answer.AnswerText);
        }

        /// <summary>
        /// Each popup first detaches the item-check handler and then reattaches it only for
        /// single-select lists. Detaching first stops the handler from stacking up over repeated
        /// openings, and leaving it off lets multi-select lists keep several checks.
        /// </summary>
        private void cmbSelectableAnswers_Popup(object sender, EventArgs e)
        {
            // Walks the popup window to its first PopupContainerControl and that container's first
            // CheckedListBoxControl. First throws if either is missing, so this depends on the
            // CheckedComboBoxEdit popup layout.
            CheckedListBoxControl checkedListBoxControl = (sender as IPopupControl).PopupWindow.Controls
                .OfType<PopupContainerControl>().First<PopupContainerControl>().Controls
                .OfType<CheckedListBoxControl>().First<CheckedListBoxControl>();
            checkedListBoxControl.ItemCheck -= new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBoxControl_ItemCheck);
            if (this.m_MultiCheckedListBoxItemChecked)
            {
                return;
            }

            // Attached only for single-choice lists, and it acts on the list shown in this popup.
            checkedListBoxControl.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBoxControl_ItemCheck);
        }

        /// <summary>
        /// Makes the checked list behave like radio buttons: checking one item unchecks every other
        /// item. Unchecks are ignored, so the unchecks this handler makes fire it again but return
        /// at once.
        /// </summary>
        private void checkedListBoxControl_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (e.State != CheckState.Checked)
            {
                return;
            }

            // A fresh list is built on each check, so at most the new item stays checked. For
            // example, checking "No" while "Yes" is checked leaves only "No".
            CheckedListBoxControl checkedListBoxControl = sender as CheckedListBoxControl;
            List<CheckedListBoxItem> checkedListBoxItemList = new List<CheckedListBoxItem>();
            // The other checked items are gathered into a separate list before any are unchecked,
            // because unchecking while walking CheckedIndices would change that collection
            // mid-loop. The item being checked is skipped so it stays on.
            foreach (int checkedIndex in checkedListBoxControl.CheckedIndices)
            {
                if (checkedIndex != e.Index)
                {
                    checkedListBoxItemList.Add(checkedListBoxControl.Items[checkedIndex]);
                }
            }

            using (List<CheckedListBoxItem>.Enumerator enumerator = checkedListBoxItemList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.CheckState = CheckState.Unchecked;
                }
            }
        }

        private void cmbAnswerTextByResponseAnswers(ReferenceLabQuestion answer)
        {
            this.txtAnswerText.Enabled = false;
            // The free-text memo is emptied after the old bindings are gone, so the question's
            // AnswerText is not overwritten.
            this.txtAnswerText.Text = string.Empty;
            // Set before the popup can open, so a multiple-answer question never gets the
            // one-item-only handler.
            this.m_MultiCheckedListBoxItemChecked = answer.Multiple;
            this.cmbSelectableAnswers.Enabled = true;
            // The popup handler is taken off before the items are rebuilt and put back at the end,
            // so rebinding many questions still leaves exactly one subscription.
            this.cmbSelectableAnswers.Popup -= new EventHandler(this.cmbSelectableAnswers_Popup);
            this.cmbSelectableAnswers.Properties.Items.Clear();
            this.cmbSelectableAnswers.Properties.SelectAllItemVisible = answer.Multiple;
            // With several items checked, EditValue and so AnswerText join them with ';', the same
            // separator AnswerList is split on.
            this.cmbSelectableAnswers.Properties.SeparatorChar = ';';
            // Stops the list from opening while the editor is read-only.
            this.cmbSelectableAnswers.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this.chkMultiSelect.Enabled = true;
            // The multi-select box is enabled here but stays ReadOnly from InitializeComponent, so
            // it only displays answer.Multiple.
            this.chkMultiSelect.CheckState = !answer.Multiple ? CheckState.Unchecked : CheckState.Checked;
            // AnswerList is split on ';', with empty entries dropped, each trimmed and duplicates
            // removed. For example "A; B;;A" gives the items "A" and "B". A null list gives no
            // items.
            using (List<string>.Enumerator enumerator = (answer.AnswerList ?? string.Empty).Split(new char[1] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select<string, string>(x => x.Trim()).Distinct<string>().ToList<string>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    this.cmbSelectableAnswers.Properties.Items.Add(new CheckedListBoxItem(current));
                }
            }

            // An existing EditValue binding is removed before a new one is added, since WinForms
            // rejects a second binding for the same property.
            Binding staleBinding = this.cmbSelectableAnswers.DataBindings["EditValue"];
            if (staleBinding != null)
            {
                this.cmbSelectableAnswers.DataBindings.Remove(staleBinding);
            }

            Binding editValueBinding = this.cmbSelectableAnswers.DataBindings.Add("EditValue", answer, "AnswerText", true, DataSourceUpdateMode.OnPropertyChanged);
            // Sets the editor from AnswerText straight away. A stored value such as "A;B" checks
            // both items.
            this.cmbSelectableAnswers.SetEditValue(answer.AnswerText);
            this.cmbSelectableAnswers.Popup += new EventHandler(this.cmbSelectableAnswers_Popup);
            // Multi-select questions stop here and keep the full AnswerText in the editor.
            bool multiple = answer.Multiple;
            if (multiple)
            {
                return;
            }

            // A single-select answer holding the "<empty>" marker shows only its first ';'
            // segment. For example "X;<empty>" displays "X". Multi-select answers return before
            // this and keep the full text.
            if (!string.IsNullOrWhiteSpace(answer.AnswerText) && answer.AnswerText.Contains("<empty>"))
            {
                // If every segment is empty, FirstOrDefault gives null and the editor is set to an
                // empty string.
                string str = answer.AnswerText.Split(new char[1] { ';' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault<string>() ?? string.Empty;
                this.cmbSelectableAnswers.SetEditValue(str);
            }
        }

        /// <summary>
        /// Unknown answer types leave every answer input disabled.
        /// </summary>
        private void cmbAnswerTextByDefaultAnswers()
        {
            // The memo and the checked list keep their old text or items, but the user cannot edit
            // them.
            this.txtAnswerText.Enabled = false;
            this.cmbSelectableAnswers.Enabled = false;
            this.chkMultiSelect.Enabled = false;
        }

        /// <summary>
        /// Only these four editors have bindings. Clearing all of them stops any edit from writing
        /// into a question that was replaced.
        /// </summary>
        private void ClearAnswerBindings()
        {
            this.txtAnswerText.DataBindings.Clear();
            this.txtAnswerByText.DataBindings.Clear();
            this.cmbSelectableAnswers.DataBindings.Clear();
            this.cmbApplyTo.DataBindings.Clear();
        }

        /// <summary>
        /// Unchecking inside BeginUpdate/EndUpdate repaints once instead of once per item. The
        /// multi-select flag is set again from the bound question, so the next popup attaches the
        /// single-check handler only when that question takes one answer.
        /// </summary>
        public void Clear()
        {
            // For a Text question the memo is still bound with OnPropertyChanged, so emptying it
            // can also clear the question's AnswerText.
            this.txtAnswerText.Text = string.Empty;
            this.cmbSelectableAnswers.Properties.Items.BeginUpdate();
            foreach (CheckedListBoxItem item in this.cmbSelectableAnswers.Properties.Items)
            {
                item.CheckState = CheckState.Unchecked;
            }

            this.cmbSelectableAnswers.Properties.Items.EndUpdate();
            // Selection questions and unbound panels get false, so their popups attach the
            // one-check handler.
            this.m_MultiCheckedListBoxItemChecked = this.m_Answer != null && this.m_Answer.AnswerType == AnswerType.YesNo && this.m_Answer.Multiple;
        }

        private void OnAnswerSaved(object sender, EventArgs e)
        {
            // Does nothing when no one has subscribed to AnswerSaved.
            this.AnswerSaved?.Invoke(this, EventArgs.Empty);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Wired to the Clear button. It does not unbind and does not replace the current
            // question.
            this.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when the control is disposed explicitly and the
            // container exists, then the base class releases the rest.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout at 191 by 505 pixels and wires Save to OnAnswerSaved and Clear
        /// to OnCancel. The code, question text, Required and Multiselect fields are read-only and
        /// skip tab stops. The BeginInit and SuspendLayout calls are paired with EndInit and
        /// ResumeLayout at the end, so properties and layout are applied once.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlAnswerControl = new PanelControl();
            this.btnSave = new SimpleButton();
            this.txtQuestionCode = new TextEdit();
            this.btnClear = new SimpleButton();
            this.txtQuestionText = new MemoEdit();
            this.cmbApplyTo = new CheckedComboBoxEdit();
            this.chkRequired = new CheckEdit();
            this.cmbSelectableAnswers = new CheckedComboBoxEdit();
            this.txtAnswerByText = new MemoEdit();
            this.chkMultiSelect = new CheckEdit();
            this.txtAnswerText = new MemoEdit();
            this.lblHl7AnswerHeader = new LabeledStatusBox();
            this.lblQuestionHeader = new LabeledStatusBox();
            this.lblSelectableAnswers = new LabeledStatusBox();
            this.lblApplyTo = new LabeledStatusBox();
            this.lblAnswer = new LabeledStatusBox();
            this.lblAnswerBy = new LabeledStatusBox();
            ((ISupportInitialize)this.pnlAnswerControl).BeginInit();
            this.pnlAnswerControl.SuspendLayout();
            ((ISupportInitialize)this.txtQuestionCode.Properties).BeginInit();
            ((ISupportInitialize)this.txtQuestionText.Properties).BeginInit();
            ((ISupportInitialize)this.cmbApplyTo.Properties).BeginInit();
            ((ISupportInitialize)this.chkRequired.Properties).BeginInit();
            ((ISupportInitialize)this.cmbSelectableAnswers.Properties).BeginInit();
            ((ISupportInitialize)this.txtAnswerByText.Properties).BeginInit();
            ((ISupportInitialize)this.chkMultiSelect.Properties).BeginInit();
            ((ISupportInitialize)this.txtAnswerText.Properties).BeginInit();
            this.SuspendLayout();
            this.pnlAnswerControl.Appearance.BorderColor = Color.Red;
            this.pnlAnswerControl.Appearance.Options.UseBorderColor = true;
            this.pnlAnswerControl.BorderStyle = BorderStyles.NoBorder;
            this.pnlAnswerControl.Controls.Add(lblAnswerBy);
            this.pnlAnswerControl.Controls.Add(lblAnswer);
            this.pnlAnswerControl.Controls.Add(lblApplyTo);
            this.pnlAnswerControl.Controls.Add(lblSelectableAnswers);
            this.pnlAnswerControl.Controls.Add(lblQuestionHeader);
            this.pnlAnswerControl.Controls.Add(lblHl7AnswerHeader);
            this.pnlAnswerControl.Controls.Add(btnSave);
            this.pnlAnswerControl.Controls.Add(txtQuestionCode);
            this.pnlAnswerControl.Controls.Add(btnClear);
            this.pnlAnswerControl.Controls.Add(txtQuestionText);
            this.pnlAnswerControl.Controls.Add(cmbApplyTo);
            this.pnlAnswerControl.Controls.Add(chkRequired);
            this.pnlAnswerControl.Controls.Add(cmbSelectableAnswers);
            this.pnlAnswerControl.Controls.Add(txtAnswerByText);
            this.pnlAnswerControl.Controls.Add(chkMultiSelect);
            this.pnlAnswerControl.Controls.Add(txtAnswerText);
            this.pnlAnswerControl.Dock = DockStyle.Fill;
            this.pnlAnswerControl.Location = new Point(0, 0);
            this.pnlAnswerControl.Name = "panelControlMain";
            this.pnlAnswerControl.Size = new Size(191, 505);
            this.pnlAnswerControl.TabIndex = 4;
            this.btnSave.Location = new Point(108, 342);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 46;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.OnAnswerSaved);
            this.txtQuestionCode.Location = new Point(12, 34);
            this.txtQuestionCode.Name = "txtQuestionCode";
            this.txtQuestionCode.Properties.ReadOnly = true;
            this.txtQuestionCode.Size = new Size(171, 20);
            this.txtQuestionCode.TabIndex = 31;
            this.txtQuestionCode.TabStop = false;
            this.btnClear.Location = new Point(12, 342);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 23);
            this.btnClear.TabIndex = 42;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new EventHandler(this.OnCancel);
            this.txtQuestionText.Location = new Point(12, 74);
            this.txtQuestionText.Name = "txtQuestionText";
            this.txtQuestionText.Properties.ReadOnly = true;
            this.txtQuestionText.Size = new Size(171, 46);
            this.txtQuestionText.TabIndex = 34;
            this.txtQuestionText.TabStop = false;
            this.cmbApplyTo.Location = new Point(12, 307);
            this.cmbApplyTo.Name = "cmbApplyTo";
            this.cmbApplyTo.Properties.Buttons.AddRange(new EditorButton[1]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this.cmbApplyTo.Size = new Size(171, 20);
            this.cmbApplyTo.TabIndex = 40;
            this.chkRequired.Location = new Point(116, 13);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.Properties.Caption = "Required";
            this.chkRequired.Properties.ReadOnly = true;
            this.chkRequired.Size = new Size(75, 19);
            this.chkRequired.TabIndex = 32;
            this.chkRequired.TabStop = false;
            this.cmbSelectableAnswers.Location = new Point(12, 140);
            this.cmbSelectableAnswers.Name = "cmbSelectableAnswers";
            this.cmbSelectableAnswers.Properties.Buttons.AddRange(new EditorButton[1]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this.cmbSelectableAnswers.Size = new Size(171, 20);
            this.cmbSelectableAnswers.TabIndex = 37;
            this.txtAnswerByText.Enabled = false;
            this.txtAnswerByText.Location = new Point(12, 241);
            this.txtAnswerByText.Name = "txtAnswerByText";
            this.txtAnswerByText.Size = new Size(171, 47);
            this.txtAnswerByText.TabIndex = 39;
            this.chkMultiSelect.Location = new Point(113, 121);
            this.chkMultiSelect.Name = "chkMultiSelect";
            this.chkMultiSelect.Properties.Caption = "Multiselect";
            this.chkMultiSelect.Properties.ReadOnly = true;
            this.chkMultiSelect.Size = new Size(75, 19);
            this.chkMultiSelect.TabIndex = 35;
            this.chkMultiSelect.TabStop = false;
            this.txtAnswerText.Location = new Point(12, 178);
            this.txtAnswerText.Name = "txtAnswerText";
            this.txtAnswerText.Size = new Size(171, 44);
            this.txtAnswerText.TabIndex = 38;
            this.lblHl7AnswerHeader.LabelText = "labelControlExtension1";
            this.lblHl7AnswerHeader.Location = new Point(14, 12);
            this.lblHl7AnswerHeader.Name = "labelControlNameHl7";
            this.lblHl7AnswerHeader.BadgeVisible = false;
            this.lblHl7AnswerHeader.ShowLabelToolTips = true;
            this.lblHl7AnswerHeader.Size = new Size(93, 21);
            this.lblHl7AnswerHeader.TabIndex = 47;
            this.lblHl7AnswerHeader.TabStop = false;
            this.lblHl7AnswerHeader.LabelToolTip = "";
            this.lblHl7AnswerHeader.LabelUseMnemonic = false;
            this.lblQuestionHeader.LabelText = "labelControlExtension2";
            this.lblQuestionHeader.Location = new Point(14, 56);
            this.lblQuestionHeader.Name = "labelControlNameQuestion";
            this.lblQuestionHeader.BadgeVisible = false;
            this.lblQuestionHeader.ShowLabelToolTips = true;
            this.lblQuestionHeader.Size = new Size(97, 17);
            this.lblQuestionHeader.TabIndex = 48;
            this.lblQuestionHeader.TabStop = false;
            this.lblQuestionHeader.LabelToolTip = "";
            this.lblQuestionHeader.LabelUseMnemonic = false;
            this.lblSelectableAnswers.LabelText = "labelControlExtension3";
            this.lblSelectableAnswers.Location = new Point(14, 160);
            this.lblSelectableAnswers.Name = "labelControlNameSelectables";
            this.lblSelectableAnswers.BadgeVisible = false;
            this.lblSelectableAnswers.ShowLabelToolTips = true;
            this.lblSelectableAnswers.Size = new Size(85, 16);
            this.lblSelectableAnswers.TabIndex = 49;
            this.lblSelectableAnswers.TabStop = false;
            this.lblSelectableAnswers.LabelToolTip = "";
            this.lblSelectableAnswers.LabelUseMnemonic = false;
            this.lblApplyTo.LabelText = "labelControlExtension4";
            this.lblApplyTo.Location = new Point(14, 290);
            this.lblApplyTo.Name = "labelControlNameApplyTo";
            this.lblApplyTo.BadgeVisible = false;
            this.lblApplyTo.ShowLabelToolTips = true;
            this.lblApplyTo.Size = new Size(85, 16);
            this.lblApplyTo.TabIndex = 50;
            this.lblApplyTo.TabStop = false;
            this.lblApplyTo.LabelToolTip = "";
            this.lblApplyTo.LabelUseMnemonic = false;
            this.lblAnswer.LabelText = "labelControlExtension5";
            this.lblAnswer.Location = new Point(14, 123);
            this.lblAnswer.Name = "labelControlNameAnswer";
            this.lblAnswer.BadgeVisible = false;
            this.lblAnswer.ShowLabelToolTips = true;
            this.lblAnswer.Size = new Size(85, 15);
            this.lblAnswer.TabIndex = 51;
            this.lblAnswer.TabStop = false;
            this.lblAnswer.LabelToolTip = "";
            this.lblAnswer.LabelUseMnemonic = false;
            this.lblAnswerBy.LabelText = "labelControlExtension6";
            this.lblAnswerBy.Location = new Point(14, 224);
            this.lblAnswerBy.Name = "labelControlNameAnswerBy";
            this.lblAnswerBy.BadgeVisible = false;
            this.lblAnswerBy.ShowLabelToolTips = true;
            this.lblAnswerBy.Size = new Size(85, 16);
            this.lblAnswerBy.TabIndex = 52;
            this.lblAnswerBy.TabStop = false;
            this.lblAnswerBy.LabelToolTip = "";
            this.lblAnswerBy.LabelUseMnemonic = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(pnlAnswerControl);
            this.Name = "AnswerControl";
            this.Size = new Size(191, 505);
            ((ISupportInitialize)this.pnlAnswerControl).EndInit();
            this.pnlAnswerControl.ResumeLayout(false);
            ((ISupportInitialize)this.txtQuestionCode.Properties).EndInit();
            ((ISupportInitialize)this.txtQuestionText.Properties).EndInit();
            ((ISupportInitialize)this.cmbApplyTo.Properties).EndInit();
            ((ISupportInitialize)this.chkRequired.Properties).EndInit();
            ((ISupportInitialize)this.cmbSelectableAnswers.Properties).EndInit();
            ((ISupportInitialize)this.txtAnswerByText.Properties).EndInit();
            ((ISupportInitialize)this.chkMultiSelect.Properties).EndInit();
            ((ISupportInitialize)this.txtAnswerText.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
