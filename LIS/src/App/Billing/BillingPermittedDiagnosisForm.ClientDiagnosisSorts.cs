/*
 * Describes grid columns and sort orders for the client and diagnosis lists, plus small helpers
 * used elsewhere in the form. Each column's value accessor is built as an expression tree over a
 * property getter found by reflection: Code, then Name, then StatusFormatted, with a caption
 * action attached to the last. Those actions, and the column setups used as sort keys, are created
 * on first use, bound to the shared Instance and kept in static fields so later calls reuse the
 * same delegate objects. BuildDiagnosisGrid sorts a diagnosis query descending by two such setups
 * in turn, while the binder methods map just Code and Name. The nested classes hold state for an
 * id list, a comment save and a grid row lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using ViewModels = LIS.Express.ViewModels;

namespace App.Billing
{
    internal partial class BillingPermittedDiagnosisForm : EntityEditForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Null until BuildClientSortChain first runs; it then holds a delegate to
            /// SortByClientCode on Instance, which every later call passes again.
            /// </summary>
            public static Action<GridColumnBuilder2<ViewModels.ClientGlassDTO, string>> ClientCodeSorter;

            /// <summary>
            /// Filled on first use by BuildClientNameSort with a delegate to SortByClientName on
            /// Instance.
            /// </summary>
            public static Action<GridColumnBuilder2<ViewModels.ClientGlassDTO, string>> ClientGlassCodeSetter;

            /// <summary>
            /// Filled on first use by BuildDiagnosisCodeOrder with a delegate to
            /// SortByDiagnosisStatus, the caption action for its StatusFormatted column.
            /// </summary>
            public static Action<GridColumnBuilder2<ViewModels.DiagnosisGlassDTO, string>> DiagnosisGlassNameSetter;

            /// <summary>
            /// Filled on first use by BuildDiagnosisGrid with a delegate to
            /// BuildDiagnosisCodeOrder, used as the primary sort key.
            /// </summary>
            public static Action<GridColumnConfigurator<ViewModels.DiagnosisGlassDTO>> DiagnosisCodeOrderer;

            /// <summary>
            /// Filled on first use by BuildDiagnosisNameOrder with a delegate to
            /// SortByDiagnosisNameStatus.
            /// </summary>
            public static Action<GridColumnBuilder2<ViewModels.DiagnosisGlassDTO, string>> DiagnosisGlassCodeSetter;

            /// <summary>
            /// Filled on first use by BuildDiagnosisGrid with a delegate to
            /// BuildDiagnosisNameOrder, used as the secondary sort key.
            /// </summary>
            public static Action<GridColumnConfigurator<ViewModels.DiagnosisGlassDTO>> DiagnosisGlassSortDescending;

            /// <summary>
            /// The target object of every cached delegate above, created once when the type is
            /// initialised.
            /// </summary>
            public static readonly BillingPermittedDiagnosisForm.DelegateCache Instance = new BillingPermittedDiagnosisForm.DelegateCache();
            /// <summary>
            /// Adds three editable string columns to a client grid in order, each call returning
            /// the configurator that the next call chains on; only the third column gets a builder
            /// action.
            /// </summary>
            internal void BuildClientSortChain(GridColumnConfigurator<ViewModels.ClientGlassDTO> configurator)
            {
                var f = configurator;
                // The lambda parameter's name is read from the resource table; each of the three
                // lambdas gets its own new parameter expression.
                var p1 = Expression.Parameter(typeof(ViewModels.ClientGlassDTO), ResourceStrings.GetString2(145935));
                // GetMethod with an empty type array finds the parameterless public getter; if the
                // property were absent it would return null and Expression.Property would throw.
                var f1 = f.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.ClientGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.ClientGlassDTO).GetMethod("get_Code", new Type[0])), p1), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                p1 = Expression.Parameter(typeof(ViewModels.ClientGlassDTO), ResourceStrings.GetString2(145935));
                var f2 = f1.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.ClientGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.ClientGlassDTO).GetMethod("get_Name", new Type[0])), p1), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                p1 = Expression.Parameter(typeof(ViewModels.ClientGlassDTO), ResourceStrings.GetString2(145935));
                // StatusFormatted is looked up on LISDTO with public and non-public flags, so
                // Expression.Property needs ClientGlassDTO to be assignable to LISDTO or it throws
                // ArgumentException; the ?? creates the caption delegate once and reuses it on
                // later calls.
                var f3 = f2.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.ClientGlassDTO, string>>(Expression.Property(p1, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null)), p1), ClientCodeSorter ?? (ClientCodeSorter = new Action<GridColumnBuilder2<ViewModels.ClientGlassDTO, string>>(Instance.SortByClientCode)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption action for the StatusFormatted client column; the caption text comes from
            /// the resource table.
            /// </summary>
            internal void SortByClientCode(GridColumnBuilder2<ViewModels.ClientGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same Code, Name and StatusFormatted client columns as
            /// BuildClientSortChain, but the status column's caption action is cached in
            /// ClientGlassCodeSetter and points at SortByClientName.
            /// </summary>
            internal void BuildClientNameSort(GridColumnConfigurator<ViewModels.ClientGlassDTO> configurator)
            {
                var f = configurator;
                var p1 = Expression.Parameter(typeof(ViewModels.ClientGlassDTO), ResourceStrings.GetString2(145935));
                var f1 = f.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.ClientGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.ClientGlassDTO).GetMethod("get_Code", new Type[0])), p1), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                p1 = Expression.Parameter(typeof(ViewModels.ClientGlassDTO), ResourceStrings.GetString2(145935));
                var f2 = f1.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.ClientGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.ClientGlassDTO).GetMethod("get_Name", new Type[0])), p1), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                p1 = Expression.Parameter(typeof(ViewModels.ClientGlassDTO), ResourceStrings.GetString2(145935));
                // The status accessor is built first and held so the caption delegate can be
                // resolved before the column is added.
                Expression<Func<ViewModels.ClientGlassDTO, string>> expression = Expression.Lambda<Func<ViewModels.ClientGlassDTO, string>>(Expression.Property(p1, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null)), p1);
                Action<GridColumnBuilder2<ViewModels.ClientGlassDTO, string>> actionUrlModifier;
                // Reads the cached delegate and, when it is still null, creates and stores one, so
                // at most one delegate is created across repeated calls.
                if ((actionUrlModifier = ClientGlassCodeSetter) == null)
                {
                    actionUrlModifier = (ClientGlassCodeSetter = new Action<GridColumnBuilder2<ViewModels.ClientGlassDTO, string>>(Instance.SortByClientName));
                }
                var f3 = f2.AddEditableColumn<string>(expression, actionUrlModifier, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the same resource caption as SortByClientCode; the builder returned by
            /// WithCaption is not chained further.
            /// </summary>
            internal void SortByClientName(GridColumnBuilder2<ViewModels.ClientGlassDTO, string> builder)
            {
                var p1 = builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Maps ClientDTO rows to ClientGlassDTO columns for Code and Name with no builder
            /// actions; its lambdas use a parameter name from a different resource entry than the
            /// editable columns.
            /// </summary>
            internal void BuildClientMap(GridBinder<MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.ClientDTO, ViewModels.ClientGlassDTO> binder)
            {
                var f = binder;
                var p1 = Expression.Parameter(typeof(ViewModels.ClientGlassDTO), ResourceStrings.GetString2(6503));
                var f1 = f.AddColumn<string>(Expression.Lambda<Func<ViewModels.ClientGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.ClientGlassDTO).GetMethod("get_Code", new Type[0])), p1), null, null, null, null);
                p1 = Expression.Parameter(typeof(ViewModels.ClientGlassDTO), ResourceStrings.GetString2(6503));
                f1.AddColumn<string>(Expression.Lambda<Func<ViewModels.ClientGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.ClientGlassDTO).GetMethod("get_Name", new Type[0])), p1), null, null, null, null);
            }

            /// <summary>
            /// Orders diagnosis rows descending by the columns BuildDiagnosisCodeOrder sets up,
            /// then descending by those BuildDiagnosisNameOrder sets up to break ties; both setup
            /// delegates are created once and cached.
            /// </summary>
            internal void BuildDiagnosisGrid(IDtoQuery<DiagnosisControlDTO, ViewModels.DiagnosisGlassDTO> query)
            {
                var p1 = query.OrderBy(DiagnosisCodeOrderer ?? (DiagnosisCodeOrderer = new Action<GridColumnConfigurator<ViewModels.DiagnosisGlassDTO>>(Instance.BuildDiagnosisCodeOrder)), ColumnSortOrder.Descending).ThenOrderBy(DiagnosisGlassSortDescending ?? (DiagnosisGlassSortDescending = new Action<GridColumnConfigurator<ViewModels.DiagnosisGlassDTO>>(Instance.BuildDiagnosisNameOrder)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Primary sort setup: adds Code, Name and StatusFormatted editable columns for
            /// diagnosis rows, in that order.
            /// </summary>
            internal void BuildDiagnosisCodeOrder(GridColumnConfigurator<ViewModels.DiagnosisGlassDTO> configurator)
            {
                var f = configurator;
                var p1 = Expression.Parameter(typeof(ViewModels.DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                var f1 = f.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.DiagnosisGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.DiagnosisGlassDTO).GetMethod("get_Code", new Type[0])), p1), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                p1 = Expression.Parameter(typeof(ViewModels.DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                var f2 = f1.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.DiagnosisGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.DiagnosisGlassDTO).GetMethod("get_Name", new Type[0])), p1), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                p1 = Expression.Parameter(typeof(ViewModels.DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                // As with clients, StatusFormatted is taken from LISDTO, so DiagnosisGlassDTO must
                // be assignable to it for Expression.Property to succeed.
                var f3 = f2.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.DiagnosisGlassDTO, string>>(Expression.Property(p1, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null)), p1), DiagnosisGlassNameSetter ?? (DiagnosisGlassNameSetter = new Action<GridColumnBuilder2<ViewModels.DiagnosisGlassDTO, string>>(Instance.SortByDiagnosisStatus)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption action for the StatusFormatted diagnosis column in the primary sort setup.
            /// </summary>
            internal void SortByDiagnosisStatus(GridColumnBuilder2<ViewModels.DiagnosisGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Secondary sort setup: the same three columns as BuildDiagnosisCodeOrder, with the
            /// status caption delegate cached in DiagnosisGlassCodeSetter instead.
            /// </summary>
            internal void BuildDiagnosisNameOrder(GridColumnConfigurator<ViewModels.DiagnosisGlassDTO> configurator)
            {
                var f = configurator;
                var p1 = Expression.Parameter(typeof(ViewModels.DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                var f1 = f.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.DiagnosisGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.DiagnosisGlassDTO).GetMethod("get_Code", new Type[0])), p1), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                p1 = Expression.Parameter(typeof(ViewModels.DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                var f2 = f1.AddEditableColumn<string>(Expression.Lambda<Func<ViewModels.DiagnosisGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.DiagnosisGlassDTO).GetMethod("get_Name", new Type[0])), p1), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                p1 = Expression.Parameter(typeof(ViewModels.DiagnosisGlassDTO), ResourceStrings.GetString2(145935));
                Expression<Func<ViewModels.DiagnosisGlassDTO, string>> expression = Expression.Lambda<Func<ViewModels.DiagnosisGlassDTO, string>>(Expression.Property(p1, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_StatusFormatted", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null)), p1);
                Action<GridColumnBuilder2<ViewModels.DiagnosisGlassDTO, string>> actionUrlModifier;
                // Creates the caption delegate on the first call and stores it for reuse.
                if ((actionUrlModifier = DiagnosisGlassCodeSetter) == null)
                {
                    actionUrlModifier = (DiagnosisGlassCodeSetter = new Action<GridColumnBuilder2<ViewModels.DiagnosisGlassDTO, string>>(Instance.SortByDiagnosisNameStatus));
                }
                var f3 = f2.AddEditableColumn<string>(expression, actionUrlModifier, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the resource caption on the status column of the secondary sort setup.
            /// </summary>
            internal void SortByDiagnosisNameStatus(GridColumnBuilder2<ViewModels.DiagnosisGlassDTO, string> builder)
            {
                var p1 = builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Maps DiagnosisControlDTO rows to DiagnosisGlassDTO columns for Code and Name, with
            /// parameter names from the same resource entry as BuildClientMap.
            /// </summary>
            internal void BuildDiagnosisMap(GridBinder<DiagnosisControlDTO, ViewModels.DiagnosisGlassDTO> binder)
            {
                var f = binder;
                var p1 = Expression.Parameter(typeof(ViewModels.DiagnosisGlassDTO), ResourceStrings.GetString2(6503));
                var f1 = f.AddColumn<string>(Expression.Lambda<Func<ViewModels.DiagnosisGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.DiagnosisGlassDTO).GetMethod("get_Code", new Type[0])), p1), null, null, null, null);
                p1 = Expression.Parameter(typeof(ViewModels.DiagnosisGlassDTO), ResourceStrings.GetString2(6503));
                var f2 = f1.AddColumn<string>(Expression.Lambda<Func<ViewModels.DiagnosisGlassDTO, string>>(Expression.Property(p1, typeof(ViewModels.DiagnosisGlassDTO).GetMethod("get_Name", new Type[0])), p1), null, null, null, null);
            }

            /// <summary>
            /// Returns its argument unchanged, e.g. 7 gives 7, fitting any place that expects a
            /// Func&lt;int, int&gt;.
            /// </summary>
            internal int ReturnIdentity(int id)
            {
                return id;
            }

            /// <summary>
            /// Identity on ids, same as ReturnIdentity.
            /// </summary>
            internal int EchoId(int id)
            {
                return id;
            }

            /// <summary>
            /// Identity on ids, same as ReturnIdentity.
            /// </summary>
            internal int SelectId(int id)
            {
                return id;
            }

            /// <summary>
            /// Projects a link DTO to its billing diagnosis id; a null link throws
            /// NullReferenceException.
            /// </summary>
            internal int GetBillingDiagnosisId(M2MBillingPermittedDiagnosisBillingDiagnosisDTO link)
            {
                return link.BillingDiagnosisId;
            }

            /// <summary>
            /// Inverse of GetBillingDiagnosisId for the id: CreateBillingDiagnosisLink(42) gives a
            /// link whose BillingDiagnosisId is 42, with every other property left at its default.
            /// </summary>
            internal M2MBillingPermittedDiagnosisBillingDiagnosisDTO CreateBillingDiagnosisLink(int billingDiagnosisId)
            {
                return new M2MBillingPermittedDiagnosisBillingDiagnosisDTO
                {
                    BillingDiagnosisId = billingDiagnosisId
                };
            }
        }

        /// <summary>
        /// Carries a list of ids; the constructor does not create the list, so Ids stays null until
        /// assigned.
        /// </summary>
        private sealed class BillTypePayerFilter
        {
            public List<int> Ids;

            public BillTypePayerFilter()
            {
            }
        }

        /// <summary>
        /// Pairs a service with the diagnosis it should save, so the save can later run with no
        /// arguments.
        /// </summary>
        private sealed class PermittedDiagnosisCommentUpdate
        {
            public PermittedDiagnosisService Service;

            public PermittedDiagnosisDTO Diagnosis;

            public PermittedDiagnosisCommentUpdate()
            {
            }

            /// <summary>
            /// Both fields must be set before this runs; a null Service throws
            /// NullReferenceException.
            /// </summary>
            internal void UpdateComments()
            {
                this.Service.UpdatePermittedDiagnosisComments(this.Diagnosis);
            }
        }

        /// <summary>
        /// Holds a grid view so a row lookup can be passed around as a single-argument method.
        /// </summary>
        private sealed class GridRowGetter
        {
            public DevExpress.XtraGrid.Views.Grid.GridView View;

            public GridRowGetter()
            {
            }

            /// <summary>
            /// Forwards the row handle to the DevExpress GridView; View must be assigned first, or
            /// this throws NullReferenceException.
            /// </summary>
            internal object GetRow(int rowHandle)
            {
                return this.View.GetRow(rowHandle);
            }
        }
    }
}
