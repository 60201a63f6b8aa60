/*
 * Supplies the column setup, filtering and lookup helpers behind a slot-assignment grid form, plus
 * small context objects that carry captured values into per-slot checks and order assignment. The
 * configuration methods hide selection columns and give slot columns captions from resource
 * strings, with one fixed-width coordinates column and the others filling the rest. IsUnassigned
 * and SlotPosition work on single SlotDTO rows, while OrderAssignmentContext matches a grid cell's
 * text to a slot and passes the chosen order to the form's rack service. SlotGridBuilder links an
 * entity editor to a slot query through the owning form.
 */
using LIS.Express.Forms.SpecimenStorage;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderSlotAssigner : GridForm
    {
        [Serializable]
        private sealed class CachedDelegates
        {
            /// <summary>
            /// Each static field's delegate type matches the signature of one instance method
            /// below, such as SlotPredicate with IsUnassigned and SlotPointSelector with
            /// SlotPosition.
            /// </summary>
            public static Action<GridColumnBuilder2<SpecimenLocationForm2, bool>> RackSelectSetter;
            public static Action<GridColumnBuilder2<RackDTO, bool>> RackSelectionApplier;
            public static Func<SlotDTO, bool> SlotPredicate;
            public static Func<IQueryable<RackSlot>, IQueryable<RackSlot>> SlotQueryIdentity;
            public static Action<GridColumnBuilder2<SlotDTO, string>> SlotCoordinatesSetter;
            public static Action<GridColumnBuilder2<SlotDTO, DateTime?>> SlotDateSetter;
            public static Action<GridColumnBuilder2<SlotDTO, DateTime?>> SlotTimeSetter;
            public static Action<GridColumnBuilder2<SlotDTO, string>> SlotNameSetter;
            public static Action<GridColumnBuilder2<SlotDTO, string>> SlotTypeSetter;
            public static Action<GridColumnBuilder2<SlotDTO, string>> SlotStatusSetter;
            public static Action<GridColumnBuilder2<SlotDTO, string>> SlotRackSetter;
            public static Action<GridColumnBuilder2<SlotDTO, DateTime?>> SlotOrderDateSetter;
            public static Action<GridColumnBuilder2<SlotDTO, string>> SlotOwnerSetter;
            public static Action<GridColumnBuilder2<SlotDTO, bool>> SlotSelectedSetter;
            public static Func<SlotDTO, Point> SlotPointSelector;

            /// <summary>
            /// The instance keeps no state of its own, so one shared instance can serve every
            /// caller.
            /// </summary>
            public static readonly CachedDelegates Instance = new CachedDelegates();

            internal void InitSelection(GridColumnBuilder2<SpecimenLocationForm2, bool> column)
            {
                // The boolean selection column stays in the grid but is hidden from the user.
                column.WithVisible(false);
            }

            internal void InitRackSelection(GridColumnBuilder2<RackDTO, bool> column)
            {
                column.WithVisible(false);
            }

            internal bool IsUnassigned(SlotDTO slot)
            {
                // A slot counts as unassigned only when OrderId has no value, so a slot whose
                // OrderId is 0 still counts as assigned.
                return !slot.OrderId.HasValue;
            }

            internal IQueryable<RackSlot> IdentityQuery(IQueryable<RackSlot> query)
            {
                // Returns the query unchanged, adding no filter or ordering where a query
                // transform is required.
                return query;
            }

            internal void ConfigureCoordinatesColumn(GridColumnBuilder2<SlotDTO, string> column)
            {
                // With a fixed width of 100 and auto-size NotSet, this column keeps its width
                // while the Fill columns share the remaining space.
                column.WithCaption(ResourceStrings.GetString2(128339))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                      .WithWidth(100);
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<SlotDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void ConfigureOrderDateColumn(GridColumnBuilder2<SlotDTO, DateTime?> column)
            {
                // The display format also comes from a resource string, so how order dates are
                // shown depends on that resource.
                column.WithCaption(ResourceStrings.GetString2(395442))
                      .WithDisplayFormat(ResourceStrings.GetString2(146199))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void ConfigureSlotColumn(GridColumnBuilder2<SlotDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6612))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void ConfigureRackColumn(GridColumnBuilder2<SlotDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6589))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<SlotDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150970))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<SlotDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151007))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void ConfigureTimeColumn(GridColumnBuilder2<SlotDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6739))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void ConfigureTypeColumn(GridColumnBuilder2<SlotDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(186501))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void SetSelectedSlot(GridColumnBuilder2<SlotDTO, bool> column)
            {
                column.WithVisible(false);
            }

            internal Point SlotPosition(SlotDTO slot)
            {
                // X takes the column index and Y the row index, so a slot in row 2, column 5 gives
                // Point(5, 2).
                return new Point(slot.ColIndex, slot.RowIndex);
            }
        }

        private sealed class SlotAppearanceClosure
        {
            /// <summary>
            /// Compared through ToString, so it must be set before MatchesCoordinates runs or that
            /// call throws NullReferenceException.
            /// </summary>
            public object Coordinates;

            internal bool MatchesCoordinates(SlotDTO slot)
            {
                // Ordinal, case-sensitive comparison: Coordinates "A1" matches a slot with "A1"
                // but not one with "a1".
                return slot.Coordinates == Coordinates.ToString();
            }
        }

        private sealed class OrderAssignmentContext
        {
            public string CellValue;
            public OrderSlotAssigner Form;
            public SlotDTO Slot;
            public OrderViewDTO Order;

            internal bool MatchesCellValue(SlotDTO slot)
            {
                // Exact string match; a null CellValue matches only slots whose Coordinates are
                // also null.
                return slot.Coordinates == CellValue;
            }

            internal void AssignOrder()
            {
                // Form and Slot must be set first, but a null Order passes a null id instead of
                // throwing.
                Form.rackService.AssignOrderToSlot(Slot.Id, Order?.Id);
            }
        }

        private sealed partial class SlotGridBuilder
        {
            public int RackId;
            /// <summary>
            /// Handed to the form's data source initializer when the editor is configured.
            /// </summary>
            public IQueryable<RackSlot> Slots;
            public OrderSlotAssigner Form;

            internal void ConfigureEditor(EntityEditor<RackSlot, SlotDTO> editor)
            {
                // InitializeUncompleteOrderGridDataSource runs once here, when ConfigureEditor is
                // called, so Form and Slots must already be set; its result is what OnQueryBuilt
                // receives.
                editor.SetShowStatus(false)
                      .OnQueryBuilt(Form.InitializeUncompleteOrderGridDataSource(Slots));
            }
        }
    }
}
