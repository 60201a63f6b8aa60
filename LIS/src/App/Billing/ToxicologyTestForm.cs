/*
 * Edits a toxicology test group made of a code, a name, a description and a checked set of test
 * ids. The constructor builds the controls, registers entity callbacks, then binds the test
 * selector. When a record is shown, its fields are written into the edit boxes and its test ids
 * into the selector. When values change, the trimmed text and the checked ids flow back into the
 * record. Code and name must be non-blank, and the selector keeps only active Toxicology or Ratio
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared;

namespace App.Billing
{
    /// <summary>
    /// Form for editing a test group
    /// </summary>
    [Area(typeof(LocaleEntry26))]
    internal partial class ToxicologyTestForm : EntityEditForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ToxicologyTestForm() : base()
        {
            // Must run first, because every later call and registered callback uses the controls
            // created here.
            InitializeComponent();
            InitalizeData();
            InitializeTestGrid();
        }

        /// <summary>
        /// Init form data
        /// </summary>
        private void InitalizeData()
        {
            // Registers the callbacks for the group entity; the trailing arguments are passed
            // through as given.
            LoadEntities<ToxicologyTestClassDTO, ToxicologyTestModel, ToxicologyTestSummary>((editor) =>
            {
                editor.AddSaved((test) =>
                {
                    // NameEdit carries the record's Code, while tbName carries its Name.
                    NameEdit.Text = test.Code;
                    tbName.Text = test.Name;
                    tbDescription.Text = test.Description;

                    // Any pending selection is committed before the record's ids are synced into
                    // the selector.
                    TestGrid.CommitSelection();
                    // test.Tests holds the ids of the group's tests, the same list the change
                    // handler rebuilds from CheckedIds.
                    var testIds = test.Tests.Select(t => t);
                    TestGrid.SyncSelection(testIds);
                })
                .AddValueChanged((test, creatingNew) =>
                {
                    // Trimming keeps surrounding spaces out of the record, so " ABC " is stored as
                    // "ABC".
                    test.Code = NameEdit.Text.Trim();
                    test.Name = tbName.Text.Trim();
                    test.Description = tbDescription.Text.Trim();

                    // Copies the checked ids into a new list, so the record gets its own
                    // collection rather than the selector's.
                    List<int> testIdList = TestGrid.CheckedIds.ToList();
                    test.Tests = testIdList;
                })
                .AddValidating(ResetForm, true)
                .AddLoaded((context) =>
                {
                    // Trim makes a whitespace-only code count as blank, and the null-conditional
                    // handles a null Text. A blank code marks the field and flags the context as
                    // having errors.
                    if (string.IsNullOrEmpty(NameEdit.Text?.Trim()))
                    {
                        SetFieldError(NameEdit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                        context.HasErrors = true;
                    }
                    // The name gets the same blank check, so both field errors can show at once.
                    if (string.IsNullOrEmpty(tbName.Text?.Trim()))
                    {
                        SetFieldError(tbName, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                        context.HasErrors = true;
                    }
                })
                .BindControl(test => test.Code, NameEdit, control => control.Text, null)
                .BindControl(test => test.Name, tbName, control => control.Text, null)
                .AddGridLoaded((controller) => controller.WithMultiSelect(true)
                    .AddColumn(test => test.Code, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(test => test.Name, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn(test => test.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false));
            }, null, false, true);
        }

        /// <summary>
        /// Init grid of selectable tests
        /// </summary>
        private void InitializeTestGrid()
        {
            // The designer shows the warning, so it is hidden here before the loader is bound and
            // hidden again afterwards.
            TestGrid.WarningVisible = false;

            // Starts with no preselected ids and sorts by code, name and status, descending, at
            // both sort levels.
            TestGrid.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18281), (query) => query
                    .OrderBy((columns) => columns
                        .AddEditableColumn(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(test => test.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending)
                    .ThenOrderBy((columns) => columns
                        .AddEditableColumn(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(test => test.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending))
                .InitializeData<TestWithoutRelationsDTO, TestSummary>((binder) => binder
                    .AddColumn(test => test.Code, null, null, null, null)
                    .AddColumn(test => test.Name, null, null, null, null));

            TestGrid.ToggleCustomization();

            // The designer leaves the selector disabled; it is enabled only once its loader and
            // columns are set.
            TestGrid.Enabled = true;
            TestGrid.WarningVisible = false;
            // Hides the check panel that the designer turned on.
            TestGrid.CheckPanelVisible = false;
            // Only active tests whose type is Toxicology or Ratio (the toxicology test types) are kept in the
            // selector; tests of any other type, or inactive ones, cannot be picked.
            TestGrid.RemoveFiltered<TestWithoutRelationsDTO, TestSummary>((test) => test.Active && (test.Type == MIVITIX.Core.Shared.Enums.TestType.Toxicology || test.Type == MIVITIX.Core.Shared.Enums.TestType.Ratio));
        }

        /// <summary>
        /// Registered as the validating handler; it clears code, name and description and commits
        /// the selector's pending selection.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            NameEdit.ClearText();
            tbName.ClearText();
            tbDescription.Clear();

            TestGrid.CommitSelection();
        }
    }
}
