/*
 * Lists, in a read-only grid, the specimen rack slots the rack service returns for one sample
 * order, and lets the caller read back the grid's rows. CreateAsync builds the form, stores the
 * order id and waits for the first load. After that, the grid's data-changed callback reloads the
 * same order behind a splash screen. Each load fetches the service DTOs on a worker thread, maps
 * them to the local picker type and passes them to ApplyPickerItems, which updates the grid on the
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.SpecimenStorage;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class SpecimenStoragePickerForm : ScannerForm
    {
        /// <summary>
        /// Set only by CreateAsync and reused by every refresh; a form built with the public
        /// constructor keeps 0 here.
        /// </summary>
        private int sampleOrderId;

        public SpecimenStoragePickerForm()
        {
            // InitControlCustom needs gridCustomControl1, which only exists after
            // InitializeComponent, so these two calls must stay in this order.
            InitializeComponent();
            InitControlCustom();
        }

        /// <summary>
        /// Sets sampleOrderId before the first load, so later grid refreshes query the same order,
        /// and returns the form with its rows already loaded.
        /// </summary>
        public static async Task<SpecimenStoragePickerForm> CreateAsync(int orderId)
        {
            var form = new SpecimenStoragePickerForm();
            form.sampleOrderId = orderId;
            await form.LoadDataAsync(orderId);
            return form;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            // The presenter is disposed whatever the value of disposing; setting the field to null
            // makes a second Dispose call skip it.
            spDTO?.Dispose();
            spDTO = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Built once in InitControlCustom; every row read and write in this form goes through it.
        /// </summary>
        private IGridPresenter<SpecimenStoragePickerDTO> spDTO;

        #region InitDesign

        private void InitControlCustom()
        {
            spDTO = gridCustomControl1.CreateGridBuilder<SpecimenStoragePickerDTO>(grid =>
            {
                // The grid starts with an empty list and is filled by LoadDataAsync; the Id column
                // is hidden but still sorts rows by descending Id.
                grid.SetDataSourceWithType(GridDataSourceType.List, new List<SpecimenStoragePickerDTO>())
                    .ConfigureGrid(column =>
                    {
                        column.AddTextColumn(c => c.Id, col => col.WithCaption("Id").WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending), null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.RackCode, col => col.WithCaption("Rack Code").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.RackName, col => col.WithCaption("Rack Name").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.Description, col => col.WithCaption("Description").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet), null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.Coordinates, col => col.WithCaption("Coordinates").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, null, false)
                            .AddTextColumn(c => c.Location, col => col.WithCaption("Location").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, null, false);
                    })
                    .OnDataChanged(OnGridDataChanged)
                    .SetShowGroupPanel(true)
                    .SetAutoFilter(false)
                    .SortBy(c => c.Id, ColumnSortOrder.Descending);
            });
            gridCustomControl1.RowSelected += gridCustomControl1_RowSelected;
        }

        #endregion

        #region event

        /// <summary>
        /// The finally block closes the splash even when the reload throws.
        /// </summary>
        private async void OnGridDataChanged()
        {
            SplashHelper.ShowSplashForm(this, true, true, "Loading data....", null, false, false, ParentFormState.Locked);
            try
            {
                await RefreshDataAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private void gridCustomControl1_RowSelected(object sender, RowselectedEventArgs e)
        {
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Both clicking the button and closing the form this way report DialogResult.Cancel to
            // the caller.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion



        #region refreshdata

        private async Task RefreshDataAsync()
        {
            await this.LoadDataAsync(this.sampleOrderId);
        }

        private async Task LoadDataAsync(int forSampleOrderId)
        {
            // The service call runs on a pool thread so the form stays responsive. The service is
            // created and disposed on that thread, and is queried with a one-element array holding
            // the order id.
            List<MIVITIX.Core.DataTransferObjects.SpecimenStorage.SpecimenStoragePickerDTO> dtoMapper = await Task.Run(() =>
            {
                using (var rackService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.SpecimenStorage.SpecimenStorageRackService>())
                {
                    return rackService.GetRackSlotByOrders(new [] {forSampleOrderId});
                }
            });
            // Maps the core DTO type to this project's SpecimenStoragePickerDTO of the same name;
            // ToList materialises the result before it crosses to the UI thread.
            var pickerItems = LISMapper.Instance.Mapper.Map<IEnumerable<MIVITIX.Core.DataTransferObjects.SpecimenStorage.SpecimenStoragePickerDTO>, IEnumerable<SpecimenStoragePickerDTO>>(dtoMapper).ToList();
            this.ApplyPickerItems(pickerItems);
        }

        public void ApplyPickerItems(IList<SpecimenStoragePickerDTO> moduleCollection)
        {
            InvokeOnUiThread3(() =>
            {
                // The predicate matches grid rows whose Id appears in the incoming items. For
                // example, with incoming ids {3, 5}, existing rows 3 and 5 match before the new
                // items are added.
                spDTO.FilterRows(x => moduleCollection.Any(y => y.Id == x.Id));
                spDTO.AddRange(moduleCollection);
                spDTO.SaveLayout();
                // Clears any selection after the rows have been replaced.
                gridCustomControl1.UnSelectAllRow();
            });
        }


        public IList<SpecimenStoragePickerDTO> GetPickerItems()
        {
            // Each getter returns a new list, so changing it does not change the grid; the items
            // in it are the same objects the grid holds.
            return spDTO.GetRowList().ToList();
        }
        public IList<int> GetPickerItemIds()
        {
            return spDTO.GetRowList().Select(x => x.Id).ToList();
        }
        public IList<SpecimenStoragePickerDTO> GetSelectedItems()
        {
            return spDTO.GetRows().ToList();
        }
        public IList<int> GetSelectedItemIds()
        {
            return spDTO.GetRowIds().ToList();
        }
        #endregion
    }
}
