/*
 * Sets up and checks the order grid of CaseConcurrencyView, and turns a ResultReleaseModel into a
 * preview config. BuildOrderView binds a GridEditor2 to OrderDataSource, then chains column setup,
 * bar items and multi-select. Each call returns the editor that the next call extends, and
 * LoadTable is registered as the after-load handler at the end of the chain. OrderDataSource is
 * the state these members share: the editor is bound to it and AllOrdersMatchId reads it.
 * HasLoadedItems and GetPreviewConfig pass their input on to ValidateIds and
 * ConvertToPreviewConfig.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Core.Extensions;
    using LIS.Properties;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

    internal partial class CaseConcurrencyView : ScannerForm
    {
        /// <summary>
        /// Returns false while the task is still running, so the caller never waits on it. Once the
        /// task has completed, the result is whatever ValidateIds returns for the loaded ids.
        /// </summary>
        bool HasLoadedItems(Task<IEnumerable<int>> task)
        {
            if (task.IsCompleted)
            {
                // ToList enumerates the result once here, so ValidateIds gets a fixed list even
                // when the sequence is lazy.
                return ValidateIds(task.Result.ToList());
            }
            return false;
        }

        /// <summary>
        /// Returns true when every order's Id equals the given value. For example, Ids 4 and 4 with
        /// 4 give true, while Ids 4 and 9 give false. All returns true for an empty
        /// OrderDataSource, so with no orders the result is true whatever value is passed.
        /// </summary>
        bool AllOrdersMatchId(int excludedId)
        {
            return OrderDataSource.All(order => order.Id == excludedId);
        }

        /// <summary>
        /// Each column is passed as a typed lambda built by hand from an expression tree rather
        /// than written as a lambda literal. Every step hangs off the previous step's result, so
        /// the AddColumn calls run in the order written here.
        /// </summary>
        void BuildOrderView(GridEditor2<OrderResultViewModel> editor)
        {
            // Binding comes first, so every column added after it describes rows of
            // OrderDataSource.
            GridEditor2<OrderResultViewModel> withSource = editor.WithDataSource(OrderDataSource);

            // Each getter is looked up by its name string through reflection, so renaming a
            // property on OrderResultViewModel is not caught at compile time. GetMethod then
            // returns null, and Expression.Property throws when this method runs.
            var parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(82407));
            // The Id getter is taken from LISDTO, and Expression.Property accepts it only because
            // the parameter's type is OrderResultViewModel, which must be assignable to LISDTO.
            // The lambda's int result type must match the getter's return type, or
            // Expression.Lambda throws.
            GridEditor2<OrderResultViewModel> withId = withSource
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, int>>(Expression.Property(parameter, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_Id")), parameter), DelegateCache.Instance.ConfigureIdColumn, null, null, null, null);

            // A new parameter expression is made for each column, and each lambda refers only to
            // its own parameter.
            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            // The second argument is the DelegateCache configurer for the column. Passing null, as
            // the Client, LastName and FirstName columns do, adds the column without one.
            GridEditor2<OrderResultViewModel> withLoaded = withId
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, bool>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_IsLoaded")), parameter), DelegateCache.Instance.ConfigureBoolColumn, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            GridEditor2<OrderResultViewModel> withCode = withLoaded
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, string>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_Code")), parameter), DelegateCache.Instance.ConfigureTextColumn, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            GridEditor2<OrderResultViewModel> withClient = withCode
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, string>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_Client")), parameter), null, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            GridEditor2<OrderResultViewModel> withUnit = withClient
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, string>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_Unit")), parameter), DelegateCache.Instance.ConfigureSecondaryTextColumn, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            GridEditor2<OrderResultViewModel> withLastName = withUnit
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, string>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_LastName")), parameter), null, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            GridEditor2<OrderResultViewModel> withFirstName = withLastName
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, string>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_FirstName")), parameter), null, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            // BirthDate is read as DateTime? and uses the nullable date configurer, while
            // OrderDate below is a plain DateTime. Each lambda's type argument has to follow its
            // getter's exact return type.
            GridEditor2<OrderResultViewModel> withBirthDate = withFirstName
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, DateTime?>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_BirthDate")), parameter), DelegateCache.Instance.ConfigureNullableDateColumn, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            GridEditor2<OrderResultViewModel> withPatientCode = withBirthDate
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, string>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_PatientCode")), parameter), DelegateCache.Instance.ConfigureLocalizedColumn, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            GridEditor2<OrderResultViewModel> withOrderDate = withPatientCode
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, DateTime>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_OrderDate")), parameter), DelegateCache.Instance.ConfigureDateColumn, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            GridEditor2<OrderResultViewModel> withMainTests = withOrderDate
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, string>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_MainTests")), parameter), DelegateCache.Instance.ConfigureAutoSizeColumn, null, null, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            // Comments is the first column to fill the fourth argument, with FormatOrderComment.
            // Status below fills it with GetStatusText, and every other column leaves it null.
            GridEditor2<OrderResultViewModel> withComments = withMainTests
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, string>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_Comments")), parameter), DelegateCache.Instance.ConfigureHeaderColumn, null, FormatOrderComment, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            // The lambda is typed to OrderStatus to match the getter, and GetStatusText supplies
            // the text shown for each status value.
            GridEditor2<OrderResultViewModel> withStatus = withComments
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, OrderStatus>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_Status")), parameter), DelegateCache.Instance.ConfigureStatusColumn, null, DelegateCache.Instance.GetStatusText, null, null);

            parameter = Expression.Parameter(typeof(OrderResultViewModel), ResourceStrings.GetString2(6503));
            // CollectionDate is the last column, and the AddBarItem calls continue the same chain,
            // so the bar items are attached only after every column exists. Each item pairs a Name
            // and Caption from ResourceStrings with a ClickEvent handler on this form. The items
            // for HandleSearchItemClick, HandleHelpItemClick and OnToolbarItemClick set no Image.
            GridEditor2<OrderResultViewModel> withCollectionDate = withStatus
                .AddColumn(Expression.Lambda<Func<OrderResultViewModel, DateTime?>>(Expression.Property(parameter, typeof(OrderResultViewModel).GetMethod("get_CollectionDate")), parameter), DelegateCache.Instance.ConfigureReleaseDateColumn, null, null, null, null).AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(210373),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = HandleCancelItemClick
                })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(212676),
                        Caption = ResourceStrings.GetString2(161678),
                        Image = Resources.edit_oclimg16,
                        ClickEvent = ShowTestDetails
                    })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(210469),
                        Caption = ResourceStrings.GetString2(211321),
                        Image = Resources.NewRequisition1,
                        ClickEvent = PrintSelectedReports
                    })
                        .AddBarItem(new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(210420),
                            Caption = ResourceStrings.GetString2(211352),
                            ClickEvent = HandleSearchItemClick
                        })
                            .AddBarItem(new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(210561),
                                Caption = ResourceStrings.GetString2(211385),
                                ClickEvent = HandleHelpItemClick
                            })
                            .AddBarItem(new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(210158),
                                Caption = ResourceStrings.GetString2(211512),
                                ClickEvent = OnToolbarItemClick
                            })
                                .AddBarItem(new LISBarItem
                                {
                                    Name = ResourceStrings.GetString2(211408),
                                    Caption = ResourceStrings.GetString2(186313),
                                    Children = new List<LISBarItem>
                                        {
                                            new LISBarItem
                                            {
                                                // The entries in Children belong to the last
                                                // top-level bar item, which sets no ClickEvent or
                                                // Image of its own. Its two children each carry
                                                // their own image and handler: OnToolbarActionClick
                                                // and OpenSelectedDocuments.
                                                Name = ResourceStrings.GetString2(210307),
                                                Caption = ResourceStrings.GetString2(15981),
                                                Image = Resources.Cases,
                                                ClickEvent = OnToolbarActionClick
                                            },
                                            new LISBarItem
                                            {
                                                Name = ResourceStrings.GetString2(210336),
                                                Caption = ResourceStrings.GetString2(16329),
                                                Image = Resources.Attachment,
                                                ClickEvent = OpenSelectedDocuments
                                            }
                                        }
                                });
            // WithMultiSelect is called with true after all bar items are added, and its result is
            // the editor that receives the after-load handler.
            var multiSelectView = withCollectionDate.WithMultiSelect(true);

            // Registered last, so LoadTable runs only after the grid has all its columns
            // and bar items.
            multiSelectView.SetAfterLoadHandler(LoadTable);
        }

        /// <summary>
        /// Forwards the model to ConvertToPreviewConfig, always with true as the second argument.
        /// Callers that need the other setting must call ConvertToPreviewConfig directly.
        /// </summary>
        IPreviewResultConfig GetPreviewConfig(ResultReleaseModel model)
        {
            return ConvertToPreviewConfig(model, true);
        }
    }
}
