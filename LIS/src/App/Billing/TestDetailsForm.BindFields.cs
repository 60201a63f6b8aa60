using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Forms.MasterFiles.Tests;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Hooks this form into the supplied editor with one chain of calls: the event handlers it
        /// should run, the controls it treats as search and new-entry controls, and which control
        /// supplies each entity field.
        /// </summary>
        private void BindFields(EntityEditor2<TestWithoutRelationsDTO, TestDetails, TestGrid> editor)
        {
            // Handlers are passed as method groups. The text and lookup bindings read Text or
            // SelectedId straight from their control. The two enum bindings use getter methods
            // instead. Every binding passes null as its last argument.
            editor.AddSearchControls(new Control[] { codeEdit, testTypeCombo }).
                    AddNewControls(new Control[] { buttonPanel, filterBinding }).
                    AddSaved(LoadTestDetails).
                    AddValueChanged(BuildTestDetails).
                    AddValidating(ResetAllFields, true).
                    AddLoaded(ValidateInputs).
                    AddStateChanged(HandleEntityActiveChanged).
                    AddDeleted(ShowRatioDialogIfNeeded).
                    AddSaving(ValidatePriceRules).
                    BindControl<string, TextEdit>(x => x.Code, codeEdit, x => x.Text, null).
                    BindControl<string, TextEdit>(x => x.Name, minimumEdit, x => x.Text, null).
                    BindControl<string, TextEdit>(x => x.ShortName, shortNameEdit, x => x.Text, null).
                    BindControl<TestType, ComboBoxEdit>(x => x.Type, testTypeCombo, GetTestTypeValue, null).
                    BindControl<ResultType, ComboBoxEdit>(x => x.ResultType, resultTypeCombo, GetResultTypeValue, null).
                    BindControl<int?, SearchLookUpControl>(x => x.ReferenceLabId, bodyFluidSelector, x => x.SelectedId, null).
                    BindControl<int?, SearchLookUpControl>(x => x.LocationId, limitSelector, x => x.SelectedId, null).
                    BindControl<int?, SearchLookUpControl>(x => x.WorksheetId, frequencySelector, x => x.SelectedId, null).
                    AddPredicate(BuildAlternateNameFilter).
                    AddGridLoaded(ApplyFilters);
        }

        /// <summary>
        /// Ignores the combo box it is given and returns the form's SelectedTestType, so the bound
        /// Type value comes from that property rather than from the control.
        /// </summary>
        private TestType GetTestTypeValue(ComboBoxEdit comboBox)
        {
            return SelectedTestType;
        }

        /// <summary>
        /// Ignores the combo box it is given, like GetTestTypeValue, and returns SelectedResultType
        /// for the ResultType binding.
        /// </summary>
        private ResultType GetResultTypeValue(ComboBoxEdit comboBox)
        {
            return SelectedResultType;
        }
    }
}
