/*
 * Code-behind for a form that loads a storage rack, shows its slots, saves rack settings and
 * clears orders from selected slots. LoadRack fills the shared selectedRack and slots fields,
 * which SaveRack and ClearSlotOrders then read or change. Slow work such as mapping, saving,
 * clearing and scanner checks runs off the UI thread, while a locked splash screen covers the
 * form. Scanned barcodes are handed to a capture object and processed on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Forms.SpecimenStorage;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Shared.Enums.SpecimenStorage;
using MIVITIX.LIS.Core.Extensions.Schedulers;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Services;

namespace App.Billing
{
    internal partial class OrderSlotAssigner : GridForm
    {
        /// <summary>
        /// Slots of the last rack that loaded without a null result; ClearSlotOrders nulls their
        /// OrderId in place and rebinds them.
        /// </summary>
        private BindingList<SlotDTO> slots;
        #region EVENT HANDLING

        #region Screen

        protected override async void OnLoad(EventArgs e)
        {
            var capture = new ScanResultCapture { Form = this };
            base.OnLoad(e);
            if (WinFormsHelpers.IsInDesignMode(this))
                return;

            // The design-mode return above keeps designer sessions from hooking input controls or
            // querying scanners.
            HookInputControls(this);
            // The scanner check runs on SingleThreadTaskScheduler, and only its result is applied
            // back through InvokeOnUiThread3.
            capture.Enabled = await Task<bool>.Factory.StartNew(ScannerService.Default.IsAnyScannerConnected,
                                                                SingleThreadTaskScheduler.Instance);
            InvokeOnUiThread3(() => capture.ApplyEnabledMode());
        }

        #endregion

        #region Scanner

        /// <summary>
        /// Procesa la salida leída por los scanners
        /// </summary>
        /// <param name="barCode"></param>
        private async void ValidateBarCode(BarCode barCode)
        {
            var capture = new BarCodeCapture { Form = this, BarCode = barCode };
            OnBarcodeScanned(barCode);
            // Empty or null scans are logged and dropped before isReady is checked or any
            // processing starts.
            if (string.IsNullOrEmpty(barCode?.Data))
            {
                LISLogger.WriteWarningLog($"{nameof(ValidateBarCode)}:" +
                                          $"{GetType().Name} Ha leído un código vacío");
                return;
            }

            // While isReady is true, scanned codes are reported through OnBarcodeScanned but not
            // processed.
            if (isReady) return;
            await InvokeOnUiThreadResult(() => capture.ProcessBarCodeAsync());
        }

        #endregion

        #endregion

        #region COMMANDS & ACTIONS

        #region Save

        private async void SaveRack()
        {
            var editor = new RackEditor { Form = this };
            SplashHelper.ShowSplashForm(this, false, false, ResourceStrings.GetString2(14725), null, false, false,
                                        ParentFormState.Locked);

            // Editor values are copied into selectedRack before the active check, so a refused
            // save still leaves them set on selectedRack.
            selectedRack.LocationId = locationBus.SelectedId;
            selectedRack.Direction = (FillingDirection)fillingDirectionGroup.EditValue;
            selectedRack.Active = statusSwitcher.Status == EntityStatus.Active;

            // A rack may be made inactive only while it holds no slots. Otherwise the user gets a
            // message, the splash is closed and nothing is saved.
            if (!selectedRack.Active)
            {
                if (selectedRack.Slots.Any())
                {
                    MessageBox.Show(Resources.RackWithSpecimen);
                    SplashHelper.CloseSplash(true);
                    return;
                }
            }

            // The rack is mapped to the core RackDTO before the editor saves it on a worker
            // thread.
            editor.Rack = LISMapper.Instance.Mapper.Map<MIVITIX.Core.DataTransferObjects.SpecimenStorage.RackDTO>(selectedRack);

            await Task.Run(() => editor.SaveRack());
            SplashHelper.CloseSplash(true);
        }

        #endregion

        #region Slots

        private async void ClearSlotOrders()
        {
            // Selected ids are copied with ToList, so later selection changes don't affect the
            // batch; with no selection the method returns before showing a splash.
            var clearer = new SlotClearer { Form = this, SlotIds = Grid.SelectedIds.ToList() };
            if (!clearer.SlotIds.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(395584), null, false, false,
                                        ParentFormState.Locked);
            await Task.Run(() => clearer.ClearSelectedSlots());
            // After the background clear, matching local slots are updated so the grid agrees
            // without a reload; ids with no local slot are skipped.
            foreach (var slotId in clearer.SlotIds)
            {
                var matcher = new SlotIdMatcher { SlotId = slotId };
                var slot = slots.FirstOrDefault(matcher.Matches);
                if (slot != null)
                    slot.OrderId = null;
            }

            BindSlots(slots);
            // The pivot selection is emptied after rebinding, so a repeated clear has no stale
            // cells selected.
            pivotGrid.Cells.MultiSelection.SetSelection(Array.Empty<Point>());
            Grid.RefreshCache();
            SplashHelper.CloseSplash(true);
        }

        private async void EnableControls()
        {
            if (!firstLookup.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(395607), null, false, false,
                                        ParentFormState.Locked);
            // The refresh and clear buttons are enabled only after LoadRack has finished.
            await LoadRack(firstLookup.SelectedId.Value);
            refreshButton.Enabled = true;
            clearButton.Enabled = true;
            SplashHelper.CloseSplash(true);
        }

        #endregion

        #endregion

        #region CORE METHODS

        #region Slots

        private async Task LoadRack(int rackId)
        {
            var loader = new RackLoadCapture { Form = this, RackId = rackId };
            selectedRack = await Task.Run(() => loader.MapRack());
            // A null rack resets the form to defaults, leaves the slots field as it was and skips
            // binding.
            if (selectedRack == null)
            {
                ToDefaultValues();
                return;
            }
            locationBus.SelectedId = selectedRack.LocationId;
            fillingDirectionGroup.EditValue = (int)selectedRack.Direction;
            slots = new BindingList<SlotDTO>(selectedRack.Slots);
            BindSlots(slots);
            LoadSlots(selectedRack.Id);
        }

        #endregion

        #endregion
    }
}
