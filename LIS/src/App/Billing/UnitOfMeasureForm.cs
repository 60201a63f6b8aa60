/*
 * Maintains units of measure through a grid form. The constructor lays out the designer controls,
 * gets a UnitOfMeasureService from the global service provider and then loads the grid. LoadData
 * fetches all MeasuringUnit entities once, projects each to a UnitOfMeasureDTO with a localized
 * status text, and registers this form's callbacks with the grid editor. FillControls copies an
 * entity's names into the two text editors, FillEntity copies them back, ClearControls empties
 * both editors, and ValidateControls marks either empty name as a required-field error. The form
 * owns the service and releases it in Dispose.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Extensions;
using LIS.Express.Core.GridEntity2.Enum;
using UnitOfMeasureService = MIVITIX.Core.BusinessLogic.Services.Common.UnitOfMeasureService;
using UnitOfMeasureDTO = MIVITIX.Core.DataTransferObjects.Common.UnitOfMeasureDTO;

namespace App.Billing
{
    [Area(typeof(LocaleEntry28))]
    internal partial class UnitOfMeasureForm : GridForm
    {
        /// <summary>
        /// Assigned in the constructor before LoadData runs, because LoadData queries it right
        /// away; disposed together with the form.
        /// </summary>
        private readonly UnitOfMeasureService unitOfMeasureService;
        /// <summary>
        /// May stay null, which is why Dispose calls it through the null-conditional operator.
        /// </summary>
        private          IContainer           components;
        private          LabeledStatusBox     longNameLabel;
        private          LabeledStatusBox     shortNameLabel;
        private          MaskedTextEditor     shortNameTextBox;
        private          MaskedTextEditor     longNameTextBox;

        /// <summary>
        /// Order matters: InitializeComponent must create the editors before LoadData binds them,
        /// and the service must be assigned before LoadData calls GetAllEntities.
        /// </summary>
        public UnitOfMeasureForm()
        {
            InitializeComponent();
            // The service is created by the provider registered in the global configuration, not
            // constructed directly.
            unitOfMeasureService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<UnitOfMeasureService>();
            LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            // The service and components are released only on explicit disposal. When disposing is
            // false, only the base class cleanup runs.
            if (disposing)
            {
                unitOfMeasureService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void LoadData()
        {
            // Both status strings are read once and captured by the projection below, so each
            // row's StatusFormatted is picked from them by its Active flag: a unit with Active
            // true shows activeText, otherwise inactiveText.
            var activeText   = ResourceStrings.GetString2(323052);
            var inactiveText = ResourceStrings.GetString2(323065);

            // toDto builds an IQueryable projection rather than a list. It runs when the grid
            // binds its rows, copying Id, both names and Active into the DTO that the columns
            // display.
            Func<IQueryable<MeasuringUnit>, IQueryable<UnitOfMeasureDTO>> toDto = query => query.Select(unit => new UnitOfMeasureDTO
                                                                                                               {
                                                                                                                   Id = unit.Id,
                                                                                                                   ShortName = unit.ShortName,
                                                                                                                   LongName = unit.LongName,
                                                                                                                   Active = unit.Active,
                                                                                                                   StatusFormatted = unit.Active ? activeText : inactiveText
                                                                                                               });

            // All units are fetched up front by running GetAllEntities on a thread-pool task and
            // waiting for its result. The returned collection is handed to BindRows below, so the
            // grid shows the units as they were at load time.
            var units = Task.Run(() => unitOfMeasureService.GetAllEntities()).Result;

            // The first lambda leaves the entity query unchanged. The editor chain wires in the
            // callbacks: OnDtoLoaded gets FillControls, AddRowAction gets FillEntity,
            // AddEventHandler gets ClearControls, and OnResultLoaded gets ValidateControls. The
            // long name is bound both as a captioned control and as a value read from the editor's
            // Text, while the short name is bound only as a value. Once the query is built, the
            // grid binds the prefetched units through toDto in feedback mode, allows multi-select,
            // and shows long name, short name and formatted status columns.
            this.LoadGrid<MeasuringUnit, UnitOfMeasureDTO>(
                                                           query => query,
                                                           editor => editor
                                                                    .OnDtoLoaded(FillControls)
                                                                    .AddRowAction(FillEntity)
                                                                    .AddEventHandler(ClearControls, true)
                                                                    .OnResultLoaded(ValidateControls)
                                                                    .BindControl(unit => unit.LongName, longNameTextBox, ResourceStrings.GetString2(286113), false, "", false, false)
                                                                    .BindValue(unit => unit.LongName, longNameTextBox, textEditor => textEditor.Text)
                                                                    .BindValue(unit => unit.ShortName, shortNameTextBox, textEditor => textEditor.Text)
                                                                    .OnQueryBuilt(grid => grid
                                                                                         .BindRows(units, toDto, GridDataSourceType.FeedBack)
                                                                                         .WithMultiSelect(true)
                                                                                         .ConfigureColumn(dto => dto.LongName,
                                                                                                          column => column.WithCaption(ResourceStrings.GetString2(286113)),
                                                                                                          null,
                                                                                                          null,
                                                                                                          null,
                                                                                                          false,
                                                                                                          Priority2.None,
                                                                                                          null,
                                                                                                          false)
                                                                                         .ConfigureColumn(dto => dto.ShortName,
                                                                                                          column => column.WithCaption(ResourceStrings.GetString2(251186)),
                                                                                                          null,
                                                                                                          null,
                                                                                                          null,
                                                                                                          false,
                                                                                                          Priority2.None,
                                                                                                          null,
                                                                                                          false)
                                                                                         .ConfigureColumn(dto => dto.StatusFormatted,
                                                                                                          column => column.WithCaption(ResourceStrings.GetString2(13842)),
                                                                                                          null,
                                                                                                          null,
                                                                                                          null,
                                                                                                          false,
                                                                                                          Priority2.None,
                                                                                                          null,
                                                                                                          false)),
                                                           null,
                                                           false,
                                                           true);
        }

        /// <summary>
        /// Overwrites whatever is in both editors with the entity's stored names.
        /// </summary>
        private void FillControls(MeasuringUnit unit)
        {
            longNameTextBox.Text = unit.LongName;
            shortNameTextBox.Text = unit.ShortName;
        }

        /// <summary>
        /// isNew is not used, so new and existing entities take the editors' current text in the
        /// same way.
        /// </summary>
        private void FillEntity(MeasuringUnit unit, bool isNew)
        {
            unit.LongName  = longNameTextBox.Text;
            unit.ShortName = shortNameTextBox.Text;
        }

        /// <summary>
        /// Has the EventHandler signature so it can be passed to AddEventHandler. Neither sender
        /// nor e is read.
        /// </summary>
        private void ClearControls(object sender, EventArgs e)
        {
            longNameTextBox.ClearText();
            shortNameTextBox.ClearText();
        }

        /// <summary>
        /// Each editor is checked on its own, so both errors can show at once. HasErrors is only
        /// ever set to true here and never reset, so an error already recorded in state is kept.
        /// </summary>
        private void ValidateControls(ValidationState state)
        {
            // IsNullOrEmpty treats both null and "" as missing. A name made only of spaces still
            // passes.
            if (string.IsNullOrEmpty(longNameTextBox.Text))
            {
                SetFieldError(longNameTextBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(shortNameTextBox.Text))
            {
                SetFieldError(shortNameTextBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }
    }
}
