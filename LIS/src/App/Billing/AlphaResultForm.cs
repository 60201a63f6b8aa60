/*
 * Edits the alpha results of one control lot in a grid form. The constructor builds the controls,
 * creates the result service, wires the comment button and activation handlers, and then calls
 * Load. Load stores the lot id, fills the flag combo, starts filling the lookup of other lots and
 * binds the grid to this lot's rows. The grid calls back into LoadEntity, FillEntity, ClearEditor
 * and ValidateEntity. The comment button reloads the stored comment of the selected row before
 * editing and writes it back afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(ResourceEntry37))]
    internal partial class AlphaResultForm : GridForm
    {
        /// <summary>
        /// Created in the constructor and disposed in Dispose. It serves the grid projection, both
        /// comment handlers and the copy in btnEditEntity_Click.
        /// </summary>
        private readonly QCAlphaResultService _qcAlphaResultService;
        /// <summary>
        /// Set by Load. FillEntity stamps it on every saved entity, LoadDataAsync leaves it out of
        /// the lookup, and it is the target of the copy.
        /// </summary>
        private int _qcLotId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">Identificador del lote de control.</param>
        public AlphaResultForm(int id)
        {
            InitializeComponent();
            // The service must exist before Load runs, because Load reads from it directly.
            _qcAlphaResultService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCAlphaResultService>();

            var buttonDescription = btncomm_result.WithTypeComment(TypeComment.Description);
            btncomm_result.BeforeSave += Btncomm_result_BeforeSave;
            btncomm_result.AfterSave += Btncomm_result_AfterSave;

            Activated += FrmQCAlphaResultExpress_Activated;
            Deactivate += FrmQCAlphaResultExpress_Deactivate;
            // Called last, so the service and the event handlers are in place before the grid is
            // bound.
            this.Load(id);
        }

        /// <summary>
        /// Realease de unmanaged resources.
        /// </summary>
        /// <param name="disposing">Indicate if dispose all elements.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only on an explicit dispose. A finalizer call goes
            // straight to the base.
            if (disposing)
            {
                if (_qcAlphaResultService != null) _qcAlphaResultService.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads
        /// </summary>
        private void Load(int id)
        {
            _qcLotId = id;

            // Adds one item per flag value, so FillEntity can cast the selected item to EnumItem.
            LoadFlagResult();

            // Starts filling the lookup on the UI thread, where its awaits resume, and fetches
            // every result so the grid is bound before the form is shown.
            _ = LoadDataAsync();
            // Runs synchronously on the constructor's thread. The WithFilter clause below narrows
            // the bound rows to this lot.
            var allAlphaResultLots = _qcAlphaResultService.GetAllEntities();

            // Wires the row editor. OnDtoLoaded shows a row, AddRowAction fills it back,
            // ClearEditor resets the inputs, and OnResultLoaded validates them.
            LoadGrid<AlphaResultLot, AlphaResultLotDTO>(
                query => query,
                setup => setup
                    .AddHeaderControls(new Control[] { Btn_EditEntity, Btn_SearchQCLot })
                    .AddToolbarControls(new Control[] { btncomm_result })
                    .OnDtoLoaded(LoadEntity)
                    .AddRowAction(FillEntity)
                    .AddEventHandler(ClearEditor, true)
                    .OnResultLoaded(ValidateEntity)
                    .OnQueryBuilt(grid => grid
                        .BindRows(allAlphaResultLots, _qcAlphaResultService.Projection(), GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(dto => dto.Result, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.IsExpectedFormatted, column => column.WithCaption(ResourceStrings.GetString2(264961)), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.Flag, null, null, GetTextColumn, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.EffectiveDate, null, null, d => d.ToShortDateString(), null, false, Priority2.None, null, false)
                        .WithFilter(e => e.QCLotId == id)),
                null,
                false,
                true);
        }

        /// <summary>
        /// Gets the flag text.
        /// </summary>
        private static string GetTextColumn(ResultFlagAlpha? flag)
        {
            // A missing flag shows as an empty cell; otherwise the cell shows the text EnumHelper
            // gives for the value.
            return flag == null
                ? string.Empty
                : EnumHelper.ValueToString(flag.Value, true);
        }

        private static string GetStringState(bool isCompliant)
        {
            return !isCompliant ? @"Sin cumplir" : @"Cumple";
        }

        /// <summary>
        /// Loads the flag alpha results.
        /// </summary>
        private void LoadFlagResult()
        {
            // Lists every ResultFlagAlpha value in the order Enum.GetValues returns it.
            var values = ((ResultFlagAlpha[])Enum.GetValues(typeof(ResultFlagAlpha))).Cast<ResultFlagAlpha>();
            var dataSource = values
                .Select(e => new EnumItem(EnumHelper.ValueToString(e, true), e))
                .ToList();

            Cmb_Flag.Properties.Items.AddRange(dataSource);
        }

        /// <summary>
        /// Loads the control lots available to copy results from.
        /// </summary>
        private async Task LoadDataAsync()
        {
            // The using block disposes this service only after the awaited lookup load finishes.
            using (var qcLotService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCLotService>())
            {
                // Runs on a worker thread. It drops the current lot, so a lot is never offered as
                // its own source, and keeps only lots whose QCLotType is 1.
                var lots = await Task.Run(() => qcLotService.GetAll()
                    .Where(dto => dto.Id != _qcLotId && (int)dto.QCLotType == 1));

                // Binds the filtered lots to the lookup and shows lot number, name and active
                // state as columns.
                Btn_SearchQCLot.SetFormType(typeof(QcLotEditForm)).BindList<QCLotDTO>(lookup => lookup
                    .SetSource(lots, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(p => p.LotNumber, null, null, null, null)
                    .AddColumn(p => p.Name, null, null, null, null)
                    .AddColumn(p => p.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
                Btn_SearchQCLot.Delete();
                await Btn_SearchQCLot.LoadAsync();
            }
        }

        private void FrmQCAlphaResultExpress_Activated(object sender, EventArgs e)
        {
            // The comment adorner is visible only while this form is active.
            btncomm_result.SetAdornerVisible(true);
        }

        private void FrmQCAlphaResultExpress_Deactivate(object sender, EventArgs e)
        {
            btncomm_result.SetAdornerVisible(false);
        }

        /// <summary>
        /// Loads the comment of the selected result.
        /// </summary>
        private void Btncomm_result_BeforeSave(object sender, EventArgs e)
        {
            // With no selected row there is no comment to load, and the button keeps its contents.
            if (!SelectedId.HasValue)
                return;

            // Replaces whatever the button holds with the stored comment, so edits start from the
            // saved text.
            string comment = _qcAlphaResultService.GetCommentById(SelectedId.Value);
            btncomm_result.ClearComments();
            btncomm_result.AddComment(comment);
            btncomm_result.RefreshBadge();
        }

        /// <summary>
        /// Saves the comment of the selected result.
        /// </summary>
        private async void Btncomm_result_AfterSave(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
                return;

            // Shows a splash while the save runs and closes it once the await returns.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, true, ParentFormState.Unlocked);
            // The text is read on the UI thread before the work moves to the background task.
            string commentText = btncomm_result.GetSelectionKey();
            await Task.Run(() => _qcAlphaResultService.UpdateComments(SelectedId.Value, commentText));
            SplashHelper.CloseSplash(true);
        }
    }
}
