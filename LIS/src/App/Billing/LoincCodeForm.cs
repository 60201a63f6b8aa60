/*
 * Maintains a grid of LoincCode records with an editing panel above it. The constructor creates a
 * code service and a unit-of-measure service, then starts InitGridEntity, which fills the unit
 * lookup before binding the grid. Once the grid is bound, DisplayEntity copies a chosen record
 * into the editors, UpdateEntity copies the editors back, ResetForm clears them, and ValidateForm
 * blocks saving when the code is empty. Dispose releases both services.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry16))]
    internal partial class LoincCodeForm : GridForm
    {
        private readonly LOINCCodeService _service;
        private readonly UnitOfMeasureService _unitOfMeasureService;

        public LoincCodeForm()
        {
            // The designer controls have to exist before InitGridEntity binds them, so this call
            // comes first.
            InitializeComponent();
            _service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<LOINCCodeService>();
            _unitOfMeasureService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<UnitOfMeasureService>();
            // InitGridEntity is async void, so the constructor returns at its first await, before
            // the unit list or the grid has loaded.
            InitGridEntity();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _service.Dispose();
                _unitOfMeasureService.Dispose();
                // The designer field starts as null, so the null-conditional call skips it when no
                // container was created.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private async void InitGridEntity()
        {
            Func<IQueryable<LoincCode>, IQueryable<LOINCCodeDTO>> selector = query =>
            {
                // Both status strings are looked up once each time the selector runs, not once per
                // row, and the projection captures them.
                var activeText = ResourceStrings.GetString2(323052);
                var inactiveText = ResourceStrings.GetString2(323065);
                // The projection leaves out UnitOfMeasureId and ResultDescription, so the grid
                // rows do not carry them. DisplayEntity reads them from the full entity instead.
                return query.Select(x => new LOINCCodeDTO
                {
                    Id = x.Id,
                    Code = x.Code,
                    OrderCode = x.OrderCode,
                    ResultCode = x.ResultCode,
                    Active = x.Active,
                    StatusFormatted = x.Active ? activeText : inactiveText
                });
            };
            // The grid is loaded only after the unit list is loaded on the UI thread, so the unit
            // lookup is populated before any row is shown. The unit list is loaded first because
            // DisplayEntity sets cbUnitOfMeasures.SelectedId, which needs the lookup's source in
            // place.
            await LoadUnitOfMeasuresAsync();
            var dataSource = _service.GetAllEntities();
            this.LoadGrid<LoincCode, LOINCCodeDTO>(x => x, editor =>
            {
                editor
                    .AddHeaderControls(new Control[] { NameEdit })
                    .OnDtoLoaded(DisplayEntity)
                    .AddRowAction(UpdateEntity)
                    .AddEventHandler(ResetForm, true)
                    .OnResultLoaded(ValidateForm)
                    .BindControl(x => x.Code, NameEdit, "", false, "", false, false)
                    .BindValue(x => x.Code, NameEdit, c => c.Text)
                    .BindValue(x => x.UnitOfMeasureId, cbUnitOfMeasures, c => c.SelectedId)
                    .BindValue(x => x.OrderCode, tbOrderCode, c => c.Text)
                    .BindValue(x => x.ResultCode, tbResultCode, c => c.Text)
                    .OnQueryBuilt(grid =>
                    {
                        grid
                            .BindRows(dataSource, selector, GridDataSourceType.FeedBack)
                            .WithMultiSelect(true)
                            .ConfigureColumn(x => x.Code, c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(x => x.OrderCode, c => c.WithCaption("Order Code"), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(x => x.ResultCode, c => c.WithCaption("Result Code"), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(x => x.StatusFormatted, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
                    });
            }, null, false, true);
        }

        private async Task LoadUnitOfMeasuresAsync()
        {
            // GetAll runs on a worker thread so the form stays responsive. The continuation
            // resumes on the UI thread, which is where the lookup control below is configured.
            var unitOfMeasures = await Task.Run(() => _unitOfMeasureService.GetAll());
            cbUnitOfMeasures
                .SetFormType(typeof(UnitOfMeasureForm))
                .BindList<UnitOfMeasureDTO>(lookup =>
                {
                    lookup
                        .SetSource(unitOfMeasures, null, ResourceStrings.GetString2(82514))
                        .SetDisplayMember(ResourceStrings.GetString2(400322))
                        .SetValueMember(ResourceStrings.GetString2(82514))
                        .AddColumn(x => x.ShortName, null, null, null, null)
                        .AddColumn(x => x.LongName, null, null, null, null)
                        .AddColumn(x => x.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
                });
            cbUnitOfMeasures.Delete();
            await cbUnitOfMeasures.LoadAsync();
        }

        /// <summary>
        /// Sets all five editors from the entity. DisplayEntity and UpdateEntity must handle the
        /// same fields, because ResultDescription has no BindValue and moves only through these two
        /// methods.
        /// </summary>
        private void DisplayEntity(LoincCode entity)
        {
            NameEdit.Text = entity.Code;
            cbUnitOfMeasures.SelectedId = entity.UnitOfMeasureId;
            tbOrderCode.Text = entity.OrderCode;
            tbResultCode.Text = entity.ResultCode;
            tbResultDescription.Text = entity.ResultDescription;
        }

        /// <summary>
        /// isNew is not read, so new and existing records are filled the same way.
        /// </summary>
        private void UpdateEntity(LoincCode entity, bool isNew)
        {
            entity.Code = NameEdit.Text;
            entity.UnitOfMeasureId = cbUnitOfMeasures.SelectedId;
            entity.OrderCode = tbOrderCode.Text;
            entity.ResultCode = tbResultCode.Text;
            entity.ResultDescription = tbResultDescription.Text;
        }

        private void ResetForm(object sender, EventArgs e)
        {
            NameEdit.Clear();
            // The unit lookup is reset with CancelEdit rather than Clear, and the memo is reset by
            // assigning an empty string.
            cbUnitOfMeasures.CancelEdit();
            tbOrderCode.Clear();
            tbResultCode.Clear();
            tbResultDescription.Text = string.Empty;
        }

        private void ValidateForm(ValidationState x)
        {
            // Only Code is required. IsNullOrEmpty accepts whitespace, so a code of " " passes.
            // Because this method only ever sets HasErrors to true, an error recorded earlier on
            // the same state is kept.
            if (string.IsNullOrEmpty(NameEdit.Text)) {
                SetFieldError(NameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                x.HasErrors = true;
            }
        }
    }
}
