namespace App.Billing
{
    using System;
    using DevExpress.Data.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Filtering;
    using DevExpress.XtraEditors.Repository;
    using MIVITIX.Core.BusinessLogic;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

    internal partial class CustomerDetailsForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            internal void ApplyContactSort(GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> configurator)
            {
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> columns = configurator;

                global::System.Linq.Expressions.ParameterExpression parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO), ResourceStrings.GetString2(6503));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> withLastName = columns.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO).GetMethod("get_LastName", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO), ResourceStrings.GetString2(6503));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> withFirstName = withLastName.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO).GetMethod("get_FirstName", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO), ResourceStrings.GetString2(145935));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> withPhone = withFirstName.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO).GetMethod("get_Phone", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO), ResourceStrings.GetString2(145935));

                global::System.Linq.Expressions.Expression<global::System.Func<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> activeDisplay = global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>>(global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_ActiveDisplay", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                });

                global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> captionSetup = ContactColumnSetup02;

                if (captionSetup == null)
                {
                    captionSetup = new global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>>(Instance.ReportContactSort);
                    ContactColumnSetup02 = captionSetup;
                }

                withPhone.AddEditableColumn<string>(activeDisplay, captionSetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ReportContactSort(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyPhysicianPrimarySort(IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> source)
            {
                IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> query = source;

                global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> codeSort = PhysicianPrimarySort;

                if (codeSort == null)
                {
                    codeSort = new global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>>(Instance.ApplyPhysicianCodeSort);
                    PhysicianPrimarySort = codeSort;
                }

                query.SortBy(codeSort, global::DevExpress.Data.ColumnSortOrder.Descending).ThenSortBy(PhysicianSortSetup02 ?? (PhysicianSortSetup02 = new global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>>(Instance.ApplyPhysicianNameSort)), global::DevExpress.Data.ColumnSortOrder.None);
            }

            internal void ApplyPhysicianCodeSort(GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> configurator)
            {
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> columns = configurator;

                global::System.Linq.Expressions.ParameterExpression parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO), ResourceStrings.GetString2(145935));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> withCode = columns.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO).GetMethod("get_Code", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO), ResourceStrings.GetString2(145935));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> withLastName = withCode.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO).GetMethod("get_LastName", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO), ResourceStrings.GetString2(145935));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> withFirstName = withLastName.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO).GetMethod("get_FirstName", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO), ResourceStrings.GetString2(145935));

                global::System.Linq.Expressions.Expression<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> activeDisplay = global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>(global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_ActiveDisplay", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                });

                global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> captionSetup = PhysicianColumnSetup01;

                if (captionSetup == null)
                {
                    captionSetup = new global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>(Instance.ReportPhysicianSortFailure);
                    PhysicianColumnSetup01 = captionSetup;
                }

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> result = withFirstName.AddEditableColumn<string>(activeDisplay, captionSetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ReportPhysicianSortFailure(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyPhysicianNameSort(GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> configurator)
            {
                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> columns = configurator;

                global::System.Linq.Expressions.ParameterExpression parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO), ResourceStrings.GetString2(145935));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> withCode = columns.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO).GetMethod("get_Code", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO), ResourceStrings.GetString2(145935));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> withLastName = withCode.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO).GetMethod("get_LastName", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO), ResourceStrings.GetString2(145935));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> withFirstName = withLastName.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO).GetMethod("get_FirstName", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO), ResourceStrings.GetString2(145935));

                GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> result = withFirstName.AddEditableColumn<string>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>((global::System.Linq.Expressions.Expression)global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_ActiveDisplay", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[0], new global::System.Reflection.ParameterModifier[0])), new global::System.Linq.Expressions.ParameterExpression[]
                {
                    parameter
                }), PhysicianColumnSetup02 ?? (PhysicianColumnSetup02 = new global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>>(Instance.ReportPhysicianDisplaySort)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ReportPhysicianDisplaySort(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyPhysicianSecondarySort(IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> source)
            {
                IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> query = source;

                global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> displaySort = PhysicianSecondarySort;

                if (displaySort == null)
                {
                    displaySort = new global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>>(Instance.OrderPhysiciansForDisplay);
                    PhysicianSecondarySort = displaySort;
                }

                IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> sorted = query.SortBy(displaySort, global::DevExpress.Data.ColumnSortOrder.Descending).ThenSortBy(PhysicianSortSetup04 ?? (PhysicianSortSetup04 = new global::System.Action<GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>>(Instance.OrderPhysiciansByName)), global::DevExpress.Data.ColumnSortOrder.None);
            }
        }
    }
}
