/*
 * Sets up the QC control editor's data views through two nested helper classes that both reach
 * into the editor through an Owner reference. QCControlBinder binds the Controls collection to a
 * multi-select entity grid with seven columns and a two-item toolbar tree whose clicks go to the
 * editor's handlers. LoadControlsAsync waits for the editor's services before it queries controls.
 * UnitOfMeasureState keeps a units query and binds it to a lookup editor, so Units must be set
 * before AddUnitColumns runs.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.Domain.Data.Entities.QC;

#endregion Using Directives


namespace App.Billing
{
    internal partial class QCControlEditor : GridForm
    {
        private sealed partial class QCControlBinder
        {
            /// <summary>
            /// Only the Level and Type columns pass Owner converters (LevelToText,
            /// ResultTypeToText) to turn stored values into display text; every other column passes
            /// null there, and all seven share the same trailing arguments.
            /// </summary>
            internal void AddControlColumns(EntityGrid<QCControl, QCControlDTO> grid)
            {
                // The rows come from Controls, while the column shape comes from the control
                // service's projection.
                grid.BindRows(Controls, Owner.qcControlService.Projection(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(control => control.Code, ColumnDelegates.Instance.AutoSizeQCControlNameColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(control => control.ShortName, ColumnDelegates.Instance.AutoSizeQCControlDescriptionColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(control => control.Level, ColumnDelegates.Instance.AutoSizeQCControlLevelColumn, null, Owner.LevelToText, null, false, Priority2.None, null, false)
                    .ConfigureColumn(control => control.Type, ColumnDelegates.Instance.AutoSizeQCControlResultColumn, null, Owner.ResultTypeToText, null, false, Priority2.None, null, false)
                    .ConfigureColumn(control => control.InstrumentFormatted, ColumnDelegates.Instance.FillQCControlTextColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(control => control.QCLotFormatted, ColumnDelegates.Instance.FillQCControlCommentColumn, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(control => control.ActiveFormatted, ColumnDelegates.Instance.AutoSizeQCControlUnitColumn, null, null, null, false, Priority2.None, null, false)
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162518),
                        Caption = ResourceStrings.GetString2(186313),
                        Children = new List<LISBarItem>
                        {
                            new LISBarItem
                            {
                                // Both child items get their name and caption from resource keys,
                                // and a click goes straight to a handler on the owning editor.
                                Name = ResourceStrings.GetString2(160034),
                                Caption = ResourceStrings.GetString2(16329),
                                Image = LIS.Properties.Resources.Attachment,
                                ClickEvent = Owner.OnDocumentsClick
                            },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(160009),
                                Caption = ResourceStrings.GetString2(15981),
                                Image = LIS.Properties.Resources.Cases,
                                ClickEvent = Owner.OnLotsClick
                            }
                        }
                    });
            }

            /// <summary>
            /// Runs EnsureServicesAsync first because qcControlService is read on the very next
            /// line. The query is returned without being enumerated here.
            /// </summary>
            internal async Task<IQueryable<QCControl>> LoadControlsAsync()
            {
                await Owner.EnsureServicesAsync();
                return Owner.qcControlService.GetAllEntities();
            }
        }

        /// <summary>
        /// Keeps the owning editor together with the units query that feeds the lookup editor.
        /// </summary>
        private sealed class UnitOfMeasureState
        {
            public QCControlEditor Owner;
            /// <summary>
            /// AddUnitColumns reads this when it is called, so it must be assigned before then, for
            /// example from GetUnits.
            /// </summary>
            public IQueryable<UnitOfMeasureDTO> Units;

            /// <summary>
            /// Only returns the service query and does not store it in Units.
            /// </summary>
            internal IQueryable<UnitOfMeasureDTO> GetUnits()
            {
                return Owner.unitOfMeasureService.GetAll();
            }

            internal void AddUnitColumns(LookupEditor<UnitOfMeasureDTO> editor)
            {
                // The source key and the value member use the same resource key, so the selected
                // value is the lookup's key field.
                editor.SetSource(Units, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(400322))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(unit => unit.ShortName, null, null, null, null)
                    .AddColumn(unit => unit.LongName, null, null, null, null)
                    .AddColumn(unit => unit.ActiveDisplay, ColumnDelegates.Instance.AutoSizeUnitOfMeasureColumn, null, null, null);
            }
        }
    }
}
