/*
 * Sets up two grids in the microbiology result details control: one shows procedure actions from
 * microbiologyResults, the other shows antibiotic-organism final results from
 * antibioticFinalResults. Each setup method binds the data source, adds columns by property
 * selector, and appends toolbar bar items with click handlers. The column callbacks defined here
 * set a caption and tie editing to the shared actionsEnabled field. After an edit is posted, each
 * callback calls a change-notification method. Both refresh handlers only raise a save request.
 */
using System;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls;
using LIS.Express.Core.BarItems;
using LIS.Express.Helpers;
using LIS.Express.ViewModels.Results;
using LIS.Express.ViewModels.Results.Microbiology;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Resources.Strings;

namespace LIS.Express.Forms.Results.Microbiology
{
	public partial class MicrobiologyResultDetails : ExpressControlBase
	{
        /// <summary>
        /// Four columns are added: id, procedure name, local action date and employee full name.
        /// The second argument of each AddColumn is the column's configuration callback, and only
        /// the date column supplies a third callback. All three bar items read actionsEnabled when
        /// this runs to set whether they start enabled.
        /// </summary>
        private void ApplyMicrobiologyFilters(GridEditor2<ProcedureAction> editor)
        {
            editor.WithDataSource(microbiologyResults)
                .AddColumn<int>(x => x.Id, DelegateCache.Instance.SortResultIdDescending, null, null, null, null)
                .AddColumn<string>(x => x.Procedure.Name, DelegateCache.Instance.FilterResultName, null, null, null, null)
                .AddColumn<DateTime?>(x => x.ActionDateLocal, FilterByDate, SetDateCellEditor, null, null, null)
                .AddColumn<string>(x => x.Employee.FullName, DelegateCache.Instance.FilterResultCode, null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText04,
                    Caption = Strings.ViewAntibioticCOMmments,
                    Image = Resources.search_oclimg16,
                    ClickEvent = ClearProcedureFilter,
                    DefaultEnabled = actionsEnabled
                }).AddBarItem(new LISBarItem
                {
                    Name = LocalizedText05,
                    Caption = Strings.FilterByThisCulture,
                    Image = Resources.Filter,
                    ClickEvent = FilterProceduresByTests,
                    DefaultEnabled = actionsEnabled
                }).AddBarItem(new LISBarItem
                {
                    Name = LocalizedText06,
                    Caption = Strings.RemoveCurrentCultureFilter,
                    Image = Resources.Minus,
                    ClickEvent = BindProcedureLookup,
                    DefaultEnabled = actionsEnabled
                });
        }

        /// <summary>
        /// Allow-edit and read-only are both set from actionsEnabled, so they always disagree.
        /// Editable means not read-only. After a posted edit, NotifyAntibioticOrganismChanged is
        /// called, which is not the callback the antibiotic columns use.
        /// </summary>
        private void FilterByDate(GridColumnBuilder2<ProcedureAction, DateTime?> column)
        {
            column.WithCaption(Strings.ApprovedDate)
                .WithDisplayFormat(ResourceStrings.GetString2(146199))
                .WithAllowEdit(actionsEnabled)
                .WithReadOnly(!actionsEnabled)
                .WithPostEdit(NotifyAntibioticOrganismChanged, true);
        }

        /// <summary>
        /// Both event arguments are ignored. The handler only triggers a save, which makes it the
        /// same as OnAntibioticDetailsRefresh.
        /// </summary>
        private void OnDetailsRefresh(object sender, SelectedRowsEventArgs e)
        {
            RaiseSaveRequested();
        }

        /// <summary>
        /// Six columns are added. Only interpretation type, dosage and MIC get local configuration
        /// and editor callbacks. Unlike the procedure grid's items, the single bar item is always
        /// enabled by default, whatever actionsEnabled holds.
        /// </summary>
        private void ApplyAntibioticOrganismFilters(GridEditor2<AntibioticOrganismFinalResultDetails> editor)
        {
            editor.WithDataSource(antibioticFinalResults)
                .AddColumn<int>(x => x.Id, DelegateCache.Instance.SortAntibioticOrganismId, null, null, null, null)
                .AddColumn<MicrobiologyInterpretationTypeEnum?>(x => x.InterpretationType, FilterByInterpretationType, SetInterpretationCellEditor, null, null, null)
                .AddColumn<string>(x => x.Antibiotic.Name, DelegateCache.Instance.SortAntibioticOrganismNameAscending, null, null, null, null)
                .AddColumn<string>(x => x.Dossage, FilterByDosage, SetDosageCellEditor, null, null, null)
                .AddColumn<string>(x => x.Mic, FilterByMic, SetMicCellEditor, null, null, null)
                .AddColumn<string>(x => x.AntibioticHasComment, DelegateCache.Instance.FilterAntibioticOrganismName, null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = LocalizedText17,
                    Caption = Strings.ViewAntibioticCOMmments,
                    Image = Resources.PopOut2_img16,
                    ClickEvent = OpenCaseDetailsForm,
                    DefaultEnabled = true
                });
        }

        /// <summary>
        /// Edit permission comes from actionsEnabled, as in the date column. A posted change calls
        /// RaiseAntibioticOrganismChanged.
        /// </summary>
        private void FilterByInterpretationType(GridColumnBuilder2<AntibioticOrganismFinalResultDetails, MicrobiologyInterpretationTypeEnum?> column)
        {
            column.WithCaption(Strings.Type)
                .WithAllowEdit(actionsEnabled)
                .WithReadOnly(!actionsEnabled)
                .WithPostEdit(RaiseAntibioticOrganismChanged, true);
        }

        /// <summary>
        /// This follows the same pattern as the type column, differing only in its caption.
        /// </summary>
        private void FilterByDosage(GridColumnBuilder2<AntibioticOrganismFinalResultDetails, string> column)
        {
            column.WithCaption(Strings.Dossage)
                .WithAllowEdit(actionsEnabled)
                .WithReadOnly(!actionsEnabled)
                .WithPostEdit(RaiseAntibioticOrganismChanged, true);
        }

        /// <summary>
        /// The caption here is a fixed literal and does not come from the Strings resources like
        /// the other captions.
        /// </summary>
        private void FilterByMic(GridColumnBuilder2<AntibioticOrganismFinalResultDetails, string> column)
        {
            column.WithCaption("MIC")
                .WithAllowEdit(actionsEnabled)
                .WithReadOnly(!actionsEnabled)
                .WithPostEdit(RaiseAntibioticOrganismChanged, true);
        }

        /// <summary>
        /// The sender and selection arguments are unused. Any refresh event from the antibiotic
        /// grid leads to a save request.
        /// </summary>
        private void OnAntibioticDetailsRefresh(object sender, SelectedRowsEventArgs e)
        {
            RaiseSaveRequested();
        }
	}
}
