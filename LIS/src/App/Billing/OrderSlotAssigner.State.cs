using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.SpecimenStorage;
using MIVITIX.Core.BusinessLogic.Services.SpecimenStorage;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class OrderSlotAssigner
    {
        /// <summary>
        /// The rack shown on the screen: set by LoadRack, read back by SaveRack.
        /// </summary>
        private LIS.Express.Forms.SpecimenStorage.RackDTO selectedRack;

        /// <summary>
        /// Set while a scanned barcode is being stored in the focused slot; further scans are dropped meanwhile.
        /// </summary>
        private bool isReady;

        private ISpecimenStorageRackService _rackService;

        /// <summary>
        /// Rack/slot service of the screen, created on first use the same way SpecimenStoragePickerForm creates it.
        /// </summary>
        private ISpecimenStorageRackService rackService =>
            _rackService ?? (_rackService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SpecimenStorageRackService>());

        /// <summary>
        /// List path of a clicked/space-pressed slot cell: starts the existing OrderAssignmentStateMachine (order
        /// picker, then the chosen order is stored in the slot whose coordinates equal <paramref name="barcode"/>).
        /// </summary>
        private Task ProcessRequestAsync(string barcode)
        {
            var stateMachine = new OrderAssignmentStateMachine { Owner = this, Barcode = barcode, Builder = AsyncTaskMethodBuilder.Create(), State = -1 };
            stateMachine.Builder.Start(ref stateMachine);
            return stateMachine.Builder.Task;
        }

        /// <summary>Scanner-detection capture of OnLoad: applies the scanner mode through ApplyEnabledMode.</summary>
        private sealed class ScanResultCapture
        {
            public OrderSlotAssigner Form;
            public bool Enabled;

            internal void ApplyEnabledMode() => Form.ApplyEnabledMode(Enabled)();
        }

        /// <summary>Background part of SaveRack: stores the mapped rack through EditRack.</summary>
        private sealed class RackEditor
        {
            public OrderSlotAssigner Form;
            public MIVITIX.Core.DataTransferObjects.SpecimenStorage.RackDTO Rack;

            internal bool SaveRack() => Form.EditRack(Rack);
        }

        /// <summary>Background part of ClearSlotOrders: frees the selected slots through the rack service.</summary>
        private sealed class SlotClearer
        {
            public OrderSlotAssigner Form;
            public List<int> SlotIds;

            internal void ClearSelectedSlots() => Form.rackService.ClearSlots(SlotIds);
        }

        /// <summary>Matches the local slot of one cleared slot id (as Matches(slotId) in the .3 piece).</summary>
        private sealed class SlotIdMatcher
        {
            public int SlotId;

            internal bool Matches(LIS.Express.Forms.SpecimenStorage.SlotDTO slot) => slot.Id == SlotId;
        }

        /// <summary>Background part of LoadRack: reads and maps the rack through GetNextRack.</summary>
        private sealed class RackLoadCapture
        {
            public OrderSlotAssigner Form;
            public int RackId;

            internal LIS.Express.Forms.SpecimenStorage.RackDTO MapRack() => Form.GetNextRack(RackId);
        }

        /// <summary>Runs a rack-service call of the screen (the .3 piece wraps every service call in Execute).</summary>
        private void Execute(Action action) => action();

        /// <summary>Runs a rack-service call of the screen and returns its result.</summary>
        private T Execute<T>(Func<T> function) => function();

        /// <summary>Shows the rack's slots in the pivot grid (the cells are the slot coordinates).</summary>
        private void BindSlots(System.ComponentModel.BindingList<LIS.Express.Forms.SpecimenStorage.SlotDTO> rackSlots)
        {
            pivotGrid.DataSource = rackSlots;
            pivotGrid.RefreshData();
        }
    }
}
