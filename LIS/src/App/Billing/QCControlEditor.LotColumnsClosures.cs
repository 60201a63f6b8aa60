/*
 * Configures the grid columns for a QC control's lots and defines small single-purpose objects
 * that the editor hands out as delegates. One object saves comments for the selected control,
 * three count a control's tests, instruments or lots through a freshly created service, and one
 * wires the QC control entity editor to the form's fields and callbacks. Each delegate is read
 * from a field first and built only when that field is null, so repeated configuration reuses one
 * delegate instance. Fields such as ControlId, Owner and Comments must be set before the method
 * that reads them is invoked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;
using G = MIVITIX.LIS.Environment.GlobalConfiguration;

namespace App.Billing
{
    /// <summary>
    /// Represents the form to create and edit QCControls
    /// </summary>
    [Area(typeof(ResourceEntry36))]
    internal partial class QCControlEditor : GridForm
    {
        private sealed partial class ColumnDelegates
        {
            /// <summary>
            /// Adds four editable columns in this order: name, lot number, expiration date and the
            /// active display text; the long run of null and false arguments leaves every other
            /// column option at its default.
            /// </summary>
            internal void ConfigureLotColumns(GridColumnConfigurator<QCLotDTO> configurator)
            {
                // Each initializer field is assigned on first use and reused afterwards, so a
                // second call adds columns with the same delegate objects rather than new ones.
                configurator
                    .AddEditableColumn<string>(l => l.Name, NameColumnInit ?? (NameColumnInit = Instance.AutoSizeNameColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(l => l.LotNumber, LotNumberColumnInit ?? (LotNumberColumnInit = Instance.AutoSizeLotNumberColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DateTime>(l => l.ExpirationDate, ExpirationColumnInit ?? (ExpirationColumnInit = Instance.FillExpirationColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(l => l.ActiveDisplay, ActiveDisplayColumnInit ?? (ActiveDisplayColumnInit = Instance.AutoSizeActiveDisplayColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Unlike the other three columns, the name column keeps its default caption and only
            /// sizes itself to the displayed cells.
            /// </summary>
            internal void AutoSizeNameColumn(GridColumnBuilder2<QCLotDTO, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void AutoSizeLotNumberColumn(GridColumnBuilder2<QCLotDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(265633)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void FillExpirationColumn(GridColumnBuilder2<QCLotDTO, DateTime> column)
            {
                // The expiration column is the only one set to Fill, so it takes whatever width
                // the three auto-sized columns leave over.
                column.WithCaption(ResourceStrings.GetString2(265721)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            internal void AutoSizeActiveDisplayColumn(GridColumnBuilder2<QCLotDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }
        }

        /// <summary>
        /// Holds the owning editor and the comment text so the save can run later as a
        /// parameterless call.
        /// </summary>
        private sealed class CommentUpdater
        {
            public QCControlEditor Owner;
            public string Comments;

            /// <summary>
            /// Updates the comments.
            /// </summary>
            internal void SaveComments()
            {
                // Sends the comments for the editor's currently selected control id, so a control
                // must be selected when this runs.
                Owner.qcControlService.UpdateComments(Owner.SelectedId.Value, Comments);
            }
        }

        /// <summary>
        /// Captures a control id so the count can be computed later without arguments.
        /// </summary>
        private sealed class LoadLotCountClosure
        {
            public int ControlId;

            /// <summary>
            /// Gets QCControl test count
            /// </summary>
            /// <returns></returns>
            internal int CountTests()
            {
                // A new service is created from the provider and disposed as soon as the count
                // returns, so no service instance is kept between calls.
                using (QCControlService service = G.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<QCControlService>())
                {
                    return service.GetTestCount(ControlId);
                }
            }
        }

        private sealed class InstrumentCountQuery
        {
            public int ControlId;

            /// <summary>
            /// Gets QCControl instrument count
            /// </summary>
            /// <returns></returns>
            internal int CountInstruments()
            {
                // The same per-call service pattern, here returning the service's QC instrument
                // count for ControlId.
                using (QCControlService service = G.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<QCControlService>())
                {
                    return service.GetQCInstrumentCount(ControlId);
                }
            }
        }

        private sealed class LoadTestCountClosure
        {
            public int ControlId;

            /// <summary>
            /// Gets QCControl qc lot count
            /// </summary>
            /// <returns></returns>
            internal int CountLots()
            {
                // Asks a short-lived service for the QC lot count of ControlId, disposing it
                // before the value is returned.
                using (QCControlService service = G.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<QCControlService>())
                {
                    return service.GetQCLotCount(ControlId);
                }
            }
        }

        private sealed partial class QCControlBinder
        {
            public QCControlEditor Owner;
            public IQueryable<QCControl> Controls;
            /// <summary>
            /// Cached on the first ConfigureBindings call and pointing at AddControlColumns, which
            /// runs once the entity query is built.
            /// </summary>
            public Action<EntityGrid<QCControl, QCControlDTO>> BindingConfigurator;

            internal void ConfigureBindings(EntityEditor<QCControl, QCControlDTO> editor)
            {
                // The code box goes in the header, and the three quantity buttons and the comments
                // bar go in the toolbar. Loaded DTOs are shown by ShowQcControl, and rows are read
                // back by ReadQcControlFromForm. ClearForm is attached as an event handler, and
                // ValidateForm runs when results load. The code field is bound both as a control
                // and as a value, and each value reader delegate is cached in a ColumnDelegates
                // field in the same way as the lot columns.
                editor
                    .AddHeaderControls(new Control[] { Owner.codeTextBox })
                    .AddToolbarControls(new Control[] { Owner.quantityButtonThird, Owner.instrumentQuantityButton, Owner.lotQuantityButton, Owner.commentsBar })
                    .OnDtoLoaded(Owner.ShowQcControl)
                    .AddRowAction(Owner.ReadQcControlFromForm)
                    .AddEventHandler(Owner.ClearForm, true)
                    .OnResultLoaded(Owner.ValidateForm)
                    .BindControl(c => c.Code, Owner.codeTextBox, "", false, "", false, false)
                    .BindValue<string, AdvancedTextEdit>(c => c.Code, Owner.codeTextBox, ColumnDelegates.EditorTextReader ?? (ColumnDelegates.EditorTextReader = ColumnDelegates.Instance.GetEditorText))
                    .BindValue<string, AdvancedTextEdit>(c => c.Name, Owner.nameTextBox, ColumnDelegates.EditorTextSource ?? (ColumnDelegates.EditorTextSource = ColumnDelegates.Instance.ReadEditorText))
                    .BindValue<string, AdvancedTextEdit>(c => c.ShortName, Owner.shortNameTextBox, ColumnDelegates.EditorTextValue ?? (ColumnDelegates.EditorTextValue = ColumnDelegates.Instance.ReadEditorContent))
                    .BindValue<object, RadioGroup>(c => c.Type, Owner.resultTypeRadioGroup, ColumnDelegates.RadioGroupValueReader ?? (ColumnDelegates.RadioGroupValueReader = ColumnDelegates.Instance.GetRadioGroupValue))
                    .BindValue<QCLevel, ComboBoxEdit>(c => c.Level, Owner.levelComboBox, ColumnDelegates.LevelComboSelector ?? (ColumnDelegates.LevelComboSelector = ColumnDelegates.Instance.GetSelectedLevel))
                    .OnQueryBuilt(BindingConfigurator ?? (BindingConfigurator = AddControlColumns));
            }
        }
    }
}
