using App.Billing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.LorreDorIntegr;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LIS.Express.Controls.OrderRequisitionAdditionalOptions
{
	public partial class ExpressOrderRequisitionAOE : ExpressControlBase
	{
		private int px = 0;

		private int pt = 0;

		private Color _rowSelectionColor = Color.FromArgb(1, 129, 196);

		private bool _firstTimeComboShown = true;

		private List<AnswerGridControlViewModel> _additionalOptions;

		private List<int> _answerIds;

		private Action<List<AnswerGridControlViewModel>> _questionsAnswered;

		public ExpressOrderRequisitionAOE()
		{
			InitializeComponent();
			CreateEvents();
		}

		/// <summary>
		/// Raised with the rows whose answers were saved.
		/// </summary>
		public event Action<List<AnswerGridControlViewModel>> QuestionsAnswered
		{
			add { _questionsAnswered += value; }
			remove { _questionsAnswered -= value; }
		}

		/// <summary>
		/// Create control events
		/// </summary>
		private void CreateEvents()
		{
			this.GridView1.RowStyle += GridView1_RowStyle;

			this.GridView1.MouseDown += GridView1_MouseDown;
			// Selection is tracked in _answerIds, and grid multi-select stays off, so the grid
			// always reports at most one selected row.
			this.GridView1.OptionsSelection.MultiSelect = false;

			this.gridControl1.Load += GridControl1_Load;

			this.TxtType.Popup += AnswerList_Popup;
			this.TxtType.Properties.SeparatorChar = ';';
			this.TxtType.LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
			this.TxtType.Properties.SelectAllItemVisible = false;

			this.BtnSave.Click += BtnSave_Click;
			this.AnswerList.Properties.SeparatorChar = ';';

			// The answer panel stays disabled until a row is selected.
			this.panelControl2.Enabled = false;
		}

		/// <summary>
		/// Shows the current questions in the grid.
		/// </summary>
		public void Initialize()
		{
			RefreshGrid();
		}

		/// <summary>
		/// Sets the questions to show.
		/// </summary>
		/// <param name="answers"></param>
		public void SetInfo(List<AnswerGridControlViewModel> answers)
		{
			_additionalOptions = answers;
		}

		/// <summary>
		/// Binds the questions to the grid.
		/// </summary>
		public void RefreshGrid()
		{
			gridControl1.DataSource = _additionalOptions;
			gridControl1.RefreshDataSource();
		}

		/// <summary>
		/// Replaces the shown questions with the given ones.
		/// </summary>
		/// <param name="answerList"></param>
		public void RefreshAOEs(List<AnswerGridControlViewModel> answerList)
		{
			// The list passed in may be the same instance as _additionalOptions, in which case
			// clearing it first empties the input as well.
			_additionalOptions?.Clear();
			gridControl1.DataSource = _additionalOptions;
			gridControl1.RefreshDataSource();
			answerList.ForEach(AddAOE);
		}

		/// <summary>
		/// Adds a question unless the same question of the same test is already shown.
		/// </summary>
		/// <param name="aoe"></param>
		public void AddAOE(AnswerGridControlViewModel aoe)
		{
			if (_additionalOptions == null)
			{
				_additionalOptions = new List<AnswerGridControlViewModel>();
			}

			// A row is a duplicate only when test, question code and question id all match. The
			// same question under another test is added as its own row.
			if (!_additionalOptions.Any(x => x.TestId == aoe.TestId && x.QuestionCode == aoe.QuestionCode && x.QuestionId == aoe.QuestionId))
			{
				_additionalOptions.Add(aoe);
			}

			RefreshGrid();
		}

		/// <summary>
		/// Removes the questions of the given tests.
		/// </summary>
		/// <param name="testIds"></param>
		public void RemoveAOEs(IEnumerable<int> testIds)
		{
			if (_additionalOptions != null)
			{
				// Each test id is checked against testIds once per row. A lazily evaluated
				// sequence is therefore enumerated again for every row.
				_additionalOptions.RemoveAll(x => testIds.Contains(x.TestId));
			}

			RefreshGrid();
		}

		/// <summary>
		/// Gets the questions bound to the grid.
		/// </summary>
		/// <returns></returns>
		public List<AnswerGridControlViewModel> GetInfo()
		{
			var data = GridView1.DataSource as List<AnswerGridControlViewModel>;

			if (data == null)
			{
				return new List<AnswerGridControlViewModel>();
			}

			return data;
		}

		/// <summary>
		/// Checks whether any shown question has no answer.
		/// </summary>
		/// <returns></returns>
		public bool HasUnansweredAOEs()
		{
			if (GridView1.DataSource is List<AnswerGridControlViewModel>)
			{
				// This counts rows whose answer is still null or empty.
				int total = (GridView1.DataSource as List<AnswerGridControlViewModel>).Count();
				int answered = GetAnsweredQuestions().Count();
				return total - answered > 0;
			}

			return false;
		}

		/// <summary>
		/// Clears the answer panel, the selection and the questions.
		/// </summary>
		public void ClearAll()
		{
			ClearView();

			_answerIds?.Clear();

			if (_additionalOptions != null)
			{
				_additionalOptions.Clear();
				gridControl1.DataSource = _additionalOptions;
				gridControl1.RefreshDataSource();
			}
		}

		/// <summary>
		/// Reset combobox first loaded value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LookAndFeel_StyleChanged(object sender, EventArgs e)
		{
			_firstTimeComboShown = true;
		}

		/// <summary>
		/// Assign item checked event to offer custom functionality.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AnswerList_Popup(object sender, EventArgs e)
		{
			// The ItemCheck handler is attached only on the first popup, so repeated popups do not
			// stack duplicate handlers. A style change resets the flag, so the handler is attached
			// again to the list that is then shown.
			if (_firstTimeComboShown)
			{
				((sender as DevExpress.Utils.Win.IPopupControl).PopupWindow.Controls
					.OfType<PopupContainerControl>()
					.First().Controls
					.OfType<CheckedListBoxControl>()
					.First()).ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(ListCombo_ItemCheck);

				_firstTimeComboShown = false;
			}
		}

		/// <summary>
		/// Custom check events for the combo (Unchecks items other than the one newly checked).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListCombo_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			if (TxtType.Properties.AllowMultiSelect == false)
			{
				// Only a newly checked item clears the others, so unchecking never empties the
				// list by itself. The handler is attached to the TxtType popup, so it reads
				// TxtType's AllowMultiSelect, which the Selection case sets from the question's
				// Multiple flag.
				if (e.State == CheckState.Checked)
				{
					CheckedListBoxControl chkCombo = sender as CheckedListBoxControl;

					List<CheckedListBoxItem> lstCheckedItems = new List<CheckedListBoxItem>();
					foreach (int i in chkCombo.CheckedIndices)
					{
						if (i != e.Index)
						{
							lstCheckedItems.Add(chkCombo.Items[i]);
						}
					}

					foreach (CheckedListBoxItem item in lstCheckedItems)
					{
						item.CheckState = CheckState.Unchecked;
					}
				}
			}
		}

		/// <summary>
		/// Fills the test list with the other tests that ask the same question.
		/// </summary>
		private void RefreshCombo()
		{
			if (_answerIds == null)
			{
				return;
			}

			// Row handles in _answerIds are grid row handles, not list indexes. The first selected
			// row decides the question code for the whole selection.
			var qCode = GridView1.GetRowCellValue(_answerIds.First(), TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.QuestionCode)) as string;

			var selectedTestRows = _answerIds.Select(rowHandle => GridView1.GetRowCellValue(rowHandle, TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Test)) as string);
			// The candidate tests are those that ask the same question code and are not already
			// selected. The query is deferred, so it is evaluated whenever the combo reads it,
			// against the list as it is at that moment.
			var availableAnswers = _additionalOptions.Where(x => x.QuestionCode == qCode && !selectedTestRows.Contains(x.Test)).Select(x => x.Test);

			AnswerList.Properties.DataSource = availableAnswers;
		}

		/// <summary>
		/// Update control when an AOE is selected
		/// </summary>
		private void RowSelectedUpdateView()
		{
			RefreshCombo();

			if (_answerIds.Count == 1)
			{
				SingleRowCheckedUpdateView();
			}
			else
			{
				MultipleRowsCheckedUpdateView();
			}
		}

		/// <summary>
		/// Update control to show information from single AOE.
		/// </summary>
		private void SingleRowCheckedUpdateView()
		{
			var qCode = GridView1.GetRowCellValue(_answerIds.First(), TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.QuestionCode)) as string;
			var answer = GridView1.GetRowCellValue(_answerIds.First(), TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Text)) as string;
			var comments = GridView1.GetRowCellValue(_answerIds.First(), TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Comments)) as string;

			// The question details come from the first row in the list that has this question
			// code, not necessarily from the selected row. Rows sharing a code are assumed to
			// share the text, type, required flag and answer list.
			var selectedItem = _additionalOptions.First(x => x.QuestionCode == qCode);
			TxtLabTestName.Text = selectedItem.QuestionCode;

			Required.CheckState = selectedItem.Required ?
						CheckState.Checked :
						CheckState.Unchecked;

			TxtID.Text = selectedItem.QuestionText;
			TxtAnswer.Text = comments;

			switch (selectedItem.AnswerType)
			{
				case AnswerType.Text:
					TxtType.Enabled = false;
					Multiple.Enabled = false;

					Question.Enabled = true;
					Question.Text = answer;
					break;
				case AnswerType.YesNo:
					TxtType.Enabled = true;
					Multiple.Enabled = true;
					Multiple.CheckState = CheckState.Unchecked;
					TxtType.Properties.AllowMultiSelect = false;
					TxtType.Properties.Items.Clear();
					TxtType.Properties.Items.AddRange(new[] { new CheckedListBoxItem("No"), new CheckedListBoxItem("Yes") });
					// The saved answer is pushed back into the combo only when one exists, which
					// leaves a fresh question with nothing checked.
					if (!string.IsNullOrEmpty(answer))
						TxtType.SetEditValue(answer);
					Question.Enabled = false;
					break;
				case AnswerType.Selection:
					TxtType.Enabled = true;
					Multiple.Enabled = true;
					Multiple.CheckState = selectedItem.Multiple ? CheckState.Checked : CheckState.Unchecked;
					TxtType.Properties.AllowMultiSelect = selectedItem.Multiple;
					// The answer list is separated by ';', the same separator set on both combos,
					// so a stored multi-answer such as "A;B" maps back onto checked items. Empty
					// entries are dropped, so "A;;B" gives two items.
					var answerListItems = selectedItem.AnswerList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
					TxtType.Properties.Items.Clear();
					TxtType.Properties.Items.AddRange(answerListItems.Select(x => new CheckedListBoxItem(x)).ToArray());
					if (!string.IsNullOrEmpty(answer))
						TxtType.SetEditValue(answer);
					Question.Enabled = false;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Update control for compatible AOEs.
		/// </summary>
		private void MultipleRowsCheckedUpdateView()
		{
			var answer = GridView1.GetRowCellValue(_answerIds.First(), TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Text)) as string;
			// The shared answer is shown only when every selected row holds the same text.
			// Otherwise the editor stays empty, so a save overwrites all selected rows with what
			// is typed.
			var allSameAnswer = _answerIds.Select(rowHandle => GridView1.GetRowCellValue(rowHandle, TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Text)) as string).All(x => x == answer);

			var qCode = GridView1.GetRowCellValue(_answerIds.First(), TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.QuestionCode)) as string;

			var selectedItem = _additionalOptions.First(x => x.QuestionCode == qCode);
			var comments = GridView1.GetRowCellValue(_answerIds.First(), TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Comments)) as string;

			TxtLabTestName.Text = selectedItem.QuestionCode;

			Required.CheckState = selectedItem.Required ?
				CheckState.Checked :
				CheckState.Unchecked;

			TxtID.Text = selectedItem.QuestionText;
			TxtAnswer.Text = comments;

			switch (selectedItem.AnswerType)
			{
				case AnswerType.Text:
					TxtType.Enabled = false;
					Multiple.Enabled = false;

					Question.Enabled = true;
					if (!string.IsNullOrEmpty(answer) && allSameAnswer)
					{
						Question.Text = answer;
					}
					break;
				case AnswerType.YesNo:
					TxtType.Enabled = true;
					Multiple.Enabled = true;
					TxtType.Properties.AllowMultiSelect = false;
					TxtType.Properties.Items.Clear();
					TxtType.Properties.Items.AddRange(new[] { new CheckedListBoxItem("No"), new CheckedListBoxItem("Yes") });

					if (!string.IsNullOrEmpty(answer) && allSameAnswer)
					{
						TxtType.SetEditValue(answer);
					}
					Question.Enabled = false;
					break;
				case AnswerType.Selection:
					TxtType.Enabled = true;
					Multiple.Enabled = true;
					Multiple.CheckState = selectedItem.Multiple ? CheckState.Checked : CheckState.Unchecked;
					TxtType.Properties.AllowMultiSelect = selectedItem.Multiple;
					var answerListItems = selectedItem.AnswerList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
					TxtType.Properties.Items.Clear();
					TxtType.Properties.Items.AddRange(answerListItems.Select(x => new CheckedListBoxItem(x)).ToArray());

					if (!string.IsNullOrEmpty(answer))
					{
						if (allSameAnswer)
						{
							TxtType.SetEditValue(answer);
						}
					}

					Question.Enabled = false;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Saves the entered answer to the selected rows and to the checked tests with the same question.
		/// </summary>
		private void UpdateModel()
		{
			var qCode = GridView1.GetRowCellValue(_answerIds.First(), TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.QuestionCode)) as string;
			// When the code matches no row, answerType is null and the default branch reads the
			// free-text box.
			var answerType = _additionalOptions.FirstOrDefault(x => x.QuestionCode == qCode)?.AnswerType;

			string answer;
			switch (answerType)
			{
				case AnswerType.Text:
					answer = Question.Text;
					break;
				case AnswerType.YesNo:
				case AnswerType.Selection:
					// For YesNo and Selection questions, EditValue holds the checked items joined
					// by ';'.
					answer = (string)TxtType.EditValue;
					break;
				default:
					answer = Question.Text;
					break;
			}

			foreach (var id in _answerIds)
			{
				GridView1.SetRowCellValue(id, TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Text), answer);
				GridView1.SetRowCellValue(id, TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Comments), TxtAnswer.Text);
			}

			foreach (var item in AnswerList.Properties.Items.Where(x => x.CheckState == CheckState.Checked))
			{
				// Rows of the checked tests are located by their index in the bound list, which is
				// converted to the grid row handle.
				foreach (var id in (GridView1.DataSource as List<AnswerGridControlViewModel>).FindAll(x => x.Test == item.Value as string && x.QuestionCode == qCode).Select(x => GridView1.GetRowHandle((GridView1.DataSource as List<AnswerGridControlViewModel>).IndexOf(x))))
				{
					GridView1.SetRowCellValue(id, TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Text), answer);
					GridView1.SetRowCellValue(id, TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Comments), TxtAnswer.Text);
				}

				// Text and Comments are also written to the model, which covers rows hidden by a
				// grid filter.
				foreach (var additionalOptionModel in _additionalOptions.Where(x => x.Test == item.Value as string && x.QuestionCode == qCode))
				{
					additionalOptionModel.Text = answer;
					additionalOptionModel.Comments = TxtAnswer.Text;
				}
			}

			TriggerQuestionsAnsweredEvent();
		}

		/// <summary>
		/// Raises QuestionsAnswered with the selected rows.
		/// </summary>
		private void TriggerQuestionsAnsweredEvent()
		{
			var selectedModels = GetInfo();
			var questionsAnswered = new List<AnswerGridControlViewModel>();

			foreach (var rowHandle in _answerIds)
			{
				var row = GridView1.GetRow(rowHandle) as AnswerGridControlViewModel;

				// px takes precedence over pt, and an AnswerId is stamped only when one of them is
				// positive. With both at 0, the rows keep their existing AnswerId.
				if (px > 0)
				{
					row.AnswerId = this.px;
				}
				else if (pt > 0)
				{
					row.AnswerId = this.pt;
				}

				questionsAnswered.Add(row);
			}

			// Subscribers are not notified when nothing was selected.
			if (questionsAnswered.Count > 0)
			{
				this._questionsAnswered?.Invoke(questionsAnswered);
			}
		}

		/// <summary>
		/// Load information to view.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridControl1_Load(object sender, EventArgs e)
		{
			GridView1.BestFitColumns();

			if (GridView1.DataRowCount > 0)
			{
				// After loading, the first row is selected and its question is shown, so the panel
				// is never enabled without a selection.
				_answerIds = new List<int>() { 0 };
				GridView1.SelectRow(0);
				panelControl2.Enabled = true;
				RowSelectedUpdateView();
			}
		}

		/// <summary>
		/// Saves the answer for the selected rows.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnSave_Click(object sender, EventArgs e)
		{
			if (_answerIds == null || !_answerIds.Any())
			{
				return;
			}

			UpdateModel();
		}

		/// <summary>
		/// Asks before leaving an unsaved answer and selects the clicked row.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridView1_MouseDown(object sender, MouseEventArgs e)
		{
			bool cancelled = false;

			if (IfDifferentWasSelected())
			{
				// The dialog appears only when the edited answer differs from the selected row's
				// saved value. Any reply other than Yes marks the mouse event handled, so the grid
				// keeps its current row and the pending edit stays.
				cancelled = NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, ParentForm, Array.Empty<object>()) != DialogResult.Yes;
			}

			if (cancelled)
			{
				DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
				return;
			}

			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = GridView1.CalcHitInfo(e.Location);
			// Clicks on headers or empty space produce negative handles and leave the current
			// selection in place.
			if (info.RowHandle < 0)
			{
				return;
			}

			_answerIds = new List<int>() { info.RowHandle };

			panelControl2.Enabled = true;

			ClearView();
			RowSelectedUpdateView();
		}

		/// <summary>
		/// Checks whether the answer being edited differs from the one saved in the selected row.
		/// </summary>
		/// <returns></returns>
		private bool IfDifferentWasSelected()
		{
			// Both editors are compared against the saved Text, but only the editor that matches
			// the row's answer type counts. The type comparison uses the enum name as a string.
			string answer = TxtType.EditValue?.ToString() ?? string.Empty;

			string currentAnswer = Question.Text ?? string.Empty;
			string nonValidAnswersText = string.Empty;
			string NonValidNodeText = string.Empty;
			if (GridView1.SelectedRowsCount == 1)
			{
				if (GridView1.GetSelectedRows()[0] >= 0)
				{
					nonValidAnswersText = GridView1.GetRowCellValue(GridView1.GetSelectedRows()[0], TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Text)) + string.Empty;
					NonValidNodeText = GridView1.GetRowCellValue(GridView1.GetSelectedRows()[0], TypeUtils.GetPropertyName<AnswerGridControlViewModel, AnswerType>(x => x.AnswerType)) + string.Empty;
				}
			}

			if (!string.IsNullOrEmpty(answer) && nonValidAnswersText != answer)
			{
				if (NonValidNodeText == AnswerType.YesNo.ToString() || NonValidNodeText == AnswerType.Selection.ToString())
				{
					return true;
				}
			}

			if (!string.IsNullOrEmpty(currentAnswer))
			{
				if (nonValidAnswersText != currentAnswer)
				{
					if (NonValidNodeText == AnswerType.Text.ToString())
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Answered rows are white, unanswered required rows red and unanswered optional rows yellow; the selected row is highlighted.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridView1_RowStyle(object sender, RowStyleEventArgs e)
		{
			if (e.RowHandle < 0)
			{
				return;
			}

			var view = sender as GridView;

			if (e.RowHandle >= 0)
			{
				// An answer counts as missing when it is null or empty, as in
				// GetAnsweredQuestions.
				if (string.IsNullOrEmpty((string)view.GetRowCellValue(e.RowHandle, TypeUtils.GetPropertyName<AnswerGridControlViewModel, string>(x => x.Text))))
				{
					if ((bool)view.GetRowCellValue(e.RowHandle, TypeUtils.GetPropertyName<AnswerGridControlViewModel, bool>(x => x.Required)))
					{
						e.Appearance.BackColor = Color.FromArgb(150, Color.Tomato);
					}
					else
					{
						e.Appearance.BackColor = Color.FromArgb(150, Color.Yellow);
					}
				}
				else
				{
					e.Appearance.BackColor = Color.FromArgb(150, Color.White);
				}

				if (view.IsRowSelected(e.RowHandle))
				{
					e.Appearance.ForeColor = Color.White;
					e.Appearance.BackColor = _rowSelectionColor;
					// HighPriority lets the selection colour override the grid's own focused-row
					// appearance.
					e.HighPriority = true;
				}
			}
		}

		/// <summary>
		/// Clears answer panel.
		/// </summary>
		public void ClearView()
		{
			this.TxtLabTestName.Text = string.Empty;
			// The indeterminate state marks the flags as "no question shown" rather than false.
			this.Required.CheckState = CheckState.Indeterminate;
			this.TxtID.Text = string.Empty;
			this.TxtType.Properties.Items.Clear();
			this.TxtType.EditValue = null;
			this.Multiple.CheckState = CheckState.Indeterminate;
			this.Question.Text = string.Empty;
			this.TxtAnswer.Text = string.Empty;
			this.AnswerList.Properties.Items.Clear();
		}

		/// <summary>
		/// Gets answered questions from saved data.
		/// </summary>
		/// <returns></returns>
		public List<AnswerGridControlViewModel> GetAnsweredQuestions()
		{
			var data = GetInfo();

			// Null or empty counts as unanswered, so an empty string saved from a blank text box
			// counts as unanswered in HasUnansweredAOEs.
			return data.Where(x => !string.IsNullOrEmpty(x.Text)).ToList();
		}
	}
}
