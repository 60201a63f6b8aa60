/*
 * Shows pathology result history as an order-entry form whose test list is narrowed to tests with
 * a Type value of 256. ConfigureResultHistory loads the history entities and hands ConfigureEditor
 * in as the editor callback. That callback binds the date range and two relation selectors to
 * detail fields, then registers ConfigureGridColumns to build the columns once the grid has
 * loaded.
 */
using System;
using System.ComponentModel;
using LIS.Express.ViewModels.Results.Pathology;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Shared.Enums;
namespace App.Billing;
[AreaAttribute(typeof(ResourceEntry27))]
internal class ResultHistoryPathologyForm : OrderEntryForm
{
    private IContainer components;
    public ResultHistoryPathologyForm()
    {
        InitializeComponent();
        // Only tests whose Type, cast to int, equals 256 stay in the test list.
        FilterTests(test => (int)test.Type == 256);
    }
    /// <summary>
    /// The single test id goes to the base as a one-element collection, together with the patient
    /// and time range.
    /// </summary>
    public ResultHistoryPathologyForm(int patientId, int testId, TimeSpan timeRange) : base(patientId, [testId], timeRange)
    {
        // This constructor applies the same type-256 test filter as the parameterless one.
        FilterTests(test => (int)test.Type == 256);
    }
    protected override void ConfigureResultHistory()
    {
        // ConfigureEditor is called back with the created editor, so the bindings and columns are
        // set up there.
        this.LoadEntities<ResultHistoryPathologyDTO, ResultHistoryPathologyDetails, ResultHistoryPathologyGrid>(ConfigureEditor, null, false, true);
        grid.ShowFooter = false;
        grid.GridView.ShowFindPanel();
        // The find panel is shown and placed in the group panel area rather than as a separate
        // bar.
        grid.GridView.OptionsFind.FindPanelLocation = DevExpress.XtraGrid.Views.Grid.GridFindPanelLocation.GroupPanel;
        grid.ReportType = ReportTypeEnum.AnalyzerOrderPrint | ReportTypeEnum.ClinicPathology | ReportTypeEnum.Urinalysis | ReportTypeEnum.Hematology | ReportTypeEnum.Therapeutic | ReportTypeEnum.Toxicology;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The null-conditional call skips disposal when components was never created.
            components?.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        ((ISupportInitialize)PanelContainer).BeginInit();
        ((ISupportInitialize)topPanel).BeginInit();
        topPanel.SuspendLayout();
        ((ISupportInitialize)gridPanel).BeginInit();
        gridPanel.SuspendLayout();
        ((ISupportInitialize)rightPanel).BeginInit();
        rightPanel.SuspendLayout();
        ((ISupportInitialize)toolbarPanel).BeginInit();
        toolbarPanel.SuspendLayout();
        ((ISupportInitialize)statusPanel).BeginInit();
        statusPanel.SuspendLayout();
        ((ISupportInitialize)RequiredErrorProvider).BeginInit();
        ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
        ((ISupportInitialize)HeaderPanel).BeginInit();
        base.SuspendLayout();
        PanelContainer.Appearance.BackColor = System.Drawing.Color.White;
        PanelContainer.Appearance.Options.UseBackColor = true;
        gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
        gridPanel.Appearance.Options.UseBackColor = true;
        gridPanel.Appearance.Options.UseBorderColor = true;
        statusSwitcher.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        statusSwitcher.Appearance.Options.UseFont = true;
        toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
        toolbar.Appearance.Options.UseBackColor = true;
        HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
        HeaderPanel.Appearance.Options.UseBackColor = true;
        base.Appearance.BackColor = System.Drawing.Color.White;
        base.Appearance.ForeColor = System.Drawing.Color.Black;
        base.Appearance.Options.UseBackColor = true;
        base.Appearance.Options.UseFont = true;
        base.Appearance.Options.UseForeColor = true;
        base.Appearance.Options.UseTextOptions = true;
        base.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(816, 488);
        base.IconOptions.ShowIcon = false;
        base.Name = "ResultHistoryPathologyLIS";
        base.Text = "";
        ((ISupportInitialize)PanelContainer).EndInit();
        ((ISupportInitialize)topPanel).EndInit();
        topPanel.ResumeLayout(false);
        ((ISupportInitialize)gridPanel).EndInit();
        gridPanel.ResumeLayout(false);
        ((ISupportInitialize)rightPanel).EndInit();
        rightPanel.ResumeLayout(false);
        ((ISupportInitialize)toolbarPanel).EndInit();
        toolbarPanel.ResumeLayout(false);
        ((ISupportInitialize)statusPanel).EndInit();
        statusPanel.ResumeLayout(false);
        ((ISupportInitialize)RequiredErrorProvider).EndInit();
        ((ISupportInitialize)RecommendedErrorProvider).EndInit();
        ((ISupportInitialize)HeaderPanel).EndInit();
        base.ResumeLayout(false);
    }
    private void ConfigureEditor(EntityEditor2<ResultHistoryPathologyDTO, ResultHistoryPathologyDetails, ResultHistoryPathologyGrid> editor)
    {
        // A null OrderDate or an empty selector value falls back to DateTimeSqlRange.MinValue, so
        // the range comparison always has a DateTime to work with.
        editor
            .BindRange<DateTime, DateTimeSelector>(details => details.OrderDate ?? DateTimeSqlRange.MinValue, DateFilter2.StartEditor, DateFilter2.EndEditor, selector => selector.Value ?? DateTimeSqlRange.MinValue, "", "")
            .BindEach<int, RelationSelector>(details => details.PatientId, TestGrid, selector => selector.CheckedIds)
            .BindEach<int, RelationSelector>(details => details.TestId, PatientGrid, selector => selector.CheckedIds)
            .AddGridLoaded(ConfigureGridColumns);
    }
    private static void ConfigureGridColumns(EntityGridController<ResultHistoryPathologyDTO, ResultHistoryPathologyGrid> controller)
    {
        // The Status column shows text from EnumHelper.ValueToString rather than the raw
        // TestStatus value.
        controller
            .AddColumn<string>(row => row.OrderCode, column => column.WithCaption(ResourceStrings.GetString2(6824)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<DateTime?>(row => row.OrderDate, column => column.WithCaption(ResourceStrings.GetString2(6917)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.TestCode, column => column.WithCaption(ResourceStrings.GetString2(172419)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<string>(row => row.TestName, column => column.WithCaption(ResourceStrings.GetString2(6776)), null, null, null, false, Priority2.None, null, false)
            .AddColumn<TestStatus>(row => row.Status, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, status => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<TestStatus>(status, true), null, false, Priority2.None, null, false);
    }
}
