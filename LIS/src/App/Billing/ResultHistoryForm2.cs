using System;
using System.ComponentModel;
using LIS.Express.ViewModels.Results.Microbiology;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;
namespace App.Billing;
[AreaAttribute(typeof(ResourceEntry27))]
/// <summary>
/// Result history of microbiology tests, for the patients and tests picked in the filters (or
/// the patient, test and time window a result screen hands it). Built like the pathology one.
/// </summary>
internal class ResultHistoryForm2 : OrderEntryForm
{
    private IContainer components;
    public ResultHistoryForm2()
    {
        InitializeComponent();
        // Only microbiology tests stay in the test list. The parameterized constructor applies
        // the same filter.
        FilterTests(test => test.Type == TestType.Microbiology);
    }
    /// <summary>
    /// The patient, the single test id (wrapped in an array) and the time range go to the base form
    /// to preset the filters.
    /// </summary>
    public ResultHistoryForm2(int patientId, int testId, TimeSpan timeRange) : base(patientId, [testId], timeRange)
    {
        FilterTests(test => test.Type == TestType.Microbiology);
    }
    protected override void ConfigureResultHistory()
    {
        // ConfigureEditor is passed as the callback that wires up the filters and the grid columns
        // for this DTO, details and grid type.
        this.LoadEntities<ResultHistoryMicrobiologyDTO, ResultHistoryMicrobiologyDetails, ResultHistoryMicrobiologyGrid>(ConfigureEditor, null, false, true);
        grid.ShowFooter = false;
        grid.GridView.ShowFindPanel();
        grid.GridView.OptionsFind.FindPanelLocation = DevExpress.XtraGrid.Views.Grid.GridFindPanelLocation.GroupPanel;
        // Printed as the result history report, as the standard result history does.
        grid.ReportType = ReportTypeEnum.ResultHistory;
    }
    protected override void Dispose(bool disposing)
    {
        // The designer container is released only on an explicit dispose. The base form is
        // disposed in every case.
        if (disposing)
        {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        // The panels, grid and filters come from OrderEntryForm's designer; only the window is
        // set here.
        base.SuspendLayout();
        base.ClientSize = new System.Drawing.Size(816, 488);
        base.IconOptions.ShowIcon = false;
        base.Name = "ResultHistoryForm2";
        base.Text = "Microbiology Result History";
        base.ResumeLayout(false);
    }
    private void ConfigureEditor(EntityEditor2<ResultHistoryMicrobiologyDTO, ResultHistoryMicrobiologyDetails, ResultHistoryMicrobiologyGrid> editor)
    {
        // Rows with no order date and a selector with no value both fall back to
        // DateTimeSqlRange.MinValue, so an empty bound still takes part in the date comparison.
        editor
            .BindRange<DateTime, DateTimeSelector>(details => details.OrderDate ?? DateTimeSqlRange.MinValue, DateFilter2.StartEditor, DateFilter2.EndEditor, selector => selector.Value ?? DateTimeSqlRange.MinValue, "", "")
            .BindEach<int, RelationSelector>(details => details.PatientId, TestGrid, selector => selector.CheckedIds)
            .BindEach<int, RelationSelector>(details => details.TestId, PatientGrid, selector => selector.CheckedIds)
            .AddGridLoaded(ConfigureGridColumns);
    }
    private static void ConfigureGridColumns(EntityGridController<ResultHistoryMicrobiologyDTO, ResultHistoryMicrobiologyGrid> controller)
    {
        // Columns appear in the order they are added. Status is shown as text through
        // EnumExtensions rather than as its raw enum value.
        controller
            .AddColumn<string>(row => row.OrderCode, column => column.WithCaption(ResourceStrings.GetString2(6824)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<DateTime?>(row => row.OrderDate, column => column.WithCaption(ResourceStrings.GetString2(6917)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.TestCode, column => column.WithCaption(ResourceStrings.GetString2(172419)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.TestName, column => column.WithCaption(ResourceStrings.GetString2(6776)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.Result, column => column.WithCaption("Result"), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.Flag, column => column.WithCaption("Flag"), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.Units, column => column.WithCaption("Units"), null, null, null, false, Priority2.None, null, false)
            .AddColumn<TestStatus>(row => row.Status, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, status => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<TestStatus>(status, true), null, false, Priority2.None, null, false);
    }
}
