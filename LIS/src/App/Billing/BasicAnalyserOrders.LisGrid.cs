/*
 * Configures the order grid for the additional fees form: one fluent chain binds the form's order
 * list to a grid editor, then adds the columns, the toolbar and report menu items, multi-selection
 * and an after-load handler. The grid's menu items hand their clicks to the form's own handlers.
 * The technician report handler reuses the result grid's loading routine rather than its own print
 * logic. Columns get their look from setup delegates, some shared through DelegateCache.Instance
 * and some defined on the form.
 */
namespace App.Billing
{
    using System.Collections.Generic;
    using LIS.Express.Core;
    using LIS.Express.Core.BarItems;
    using LIS.Properties;

    internal partial class AdditionalFeesForm : ResultEntryForm3
    {
        /// <summary>
        /// Receives an editor from its caller and only configures it, in a single chain. Each
        /// AddColumn names an AdditionalFeeItem property and may pass a setup delegate as its
        /// second argument. Columns given null there, such as Client, LastName and FirstName, get
        /// no extra setup.
        /// </summary>
        private void BuildColumns(GridEditor2<AdditionalFeeItem> editor)
        {
            // WithDataSource is called first so that every later column selector reads from the
            // items of orderList. Id and IsLoaded get the hide delegates, so they are bound but
            // not shown. Comments and Status also pass a method in the fourth argument,
            // GetOrderCommentText and GetStatusText, to supply their text. The chain ends by
            // turning on multi-selection and registering InitializeAsync to run after load.
            editor.WithDataSource(this.orderList)
                .AddColumn(x => x.Id, DelegateCache.Instance.HideIdColumn, null, null, null, null)
                .AddColumn(x => x.IsLoaded, DelegateCache.Instance.HideSelectionColumn, null, null, null, null)
                .AddColumn(x => x.PrefixesFormatted, DelegateCache.Instance.SetCaption, null, null, null, null)
                .AddColumn(x => x.Code, DelegateCache.Instance.SetCaptionAlignment, null, null, null, null)
                .AddColumn(x => x.Client, null, null, null, null, null)
                .AddColumn(x => x.Unit, DelegateCache.Instance.SetColumnWidth, null, null, null, null)
                .AddColumn(x => x.LastName, null, null, null, null, null)
                .AddColumn(x => x.FirstName, null, null, null, null, null)
                .AddColumn(x => x.BirthDate, SetNullableDateFormat, null, null, null, null)
                .AddColumn(x => x.PatientCode, ConfigureTextColumn, null, null, null, null)
                .AddColumn(x => x.OrderDate, ConfigureDateColumn, null, null, null, null)
                .AddColumn(x => x.MainTests, ConfigureAutoSizeColumn, null, null, null, null)
                .AddColumn(x => x.Comments, ConfigureHeaderColumn, null, this.GetOrderCommentText, null, null)
                .AddColumn(x => x.Status, ConfigureStatusColumn, null, GetStatusText, null, null)
                .AddColumn(x => x.CollectionDate, ConfigureOptionalDateColumn, null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = $"{this.Name}MenuAnalyserOrdersLoadStackedOrders",
                    Caption = Resources.ButtonLoadStackedOrders,
                    Image = Resources.Minus,
                    ClickEvent = this.OnMinusResultClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = $"{this.Name}MenuAnalyserOrdersViewOrder",
                    Caption = Resources.EditActionReview,
                    Image = Resources.edit_oclimg16,
                    ClickEvent = this.OnEditOrderClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = $"{this.Name}MenuAnalyserOrdersReportsHeader",
                    Caption = Resources.Reports_Header,
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // This item and the technician report item take their Name from form
                            // fields rather than the "{Name}MenuAnalyserOrders..." pattern used by
                            // their sibling items. Clicking it runs OnExportClick.
                            Name = this.alertMessage,
                            Caption = Resources.ResultReport_Title,
                            Image = Resources.Cases,
                            ClickEvent = this.OnExportClick
                        },
                        new LISBarItem
                        {
                            Name = $"{this.Name}MenuAnalyserOrdersReportsHeaderPreview",
                            Caption = DevExpressTranslatorForm.Preview,
                            Image = Resources.Cases,
                            ClickEvent = this.OnCasesClick
                        },
                        new LISBarItem
                        {
                            Name = $"{this.Name}MenuAnalyserOrdersReportsHeaderLabels",
                            Caption = Resources.Label,
                            Image = Resources.Attachment,
                            ClickEvent = this.OpenDocuments
                        },
                        new LISBarItem
                        {
                            Name = this.alertCaption,
                            Caption = Resources.Report_Technician_Short,
                            Image = Resources.Attachment,
                            ClickEvent = this.OnPrintClick
                        }
                    }
                })
                .WithMultiSelect(true)
                .SetAfterLoadHandler(this.InitializeAsync);
        }

        /// <summary>
        /// The technician report item prints the results, as the result grid's own print button does
        /// (LoadResultRows): the selected results, or every loaded result when none is selected.
        /// </summary>
        private void OnPrintClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => this.LoadResultRows(null);
    }
}
