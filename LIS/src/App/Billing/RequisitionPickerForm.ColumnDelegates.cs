/*
 * Supplies the callbacks that set up the requisition picker grid's columns and read its cell
 * values, plus two small holders: one loads picker requisitions by id and one records
 * additional-fee links. Column configurators chain captions from ResourceStrings with visibility,
 * width and auto-size settings. Selectors each return one property of RequisitionPickerDTO. Tag
 * query ordering builds its delegates on first use and keeps them in static fields, so every later
 * call reuses the same instances. PickerRequisitionLoader and AdditionalFeeBatch expose public
 * fields that must be assigned before their methods run.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
    using MIVITIX.Core.DataTransferObjects.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class RequisitionPickerForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Shared by every caller because it is static; ApplyTagSort fills it from
            /// Instance.BuildTagCodeSort on first use, and after that the field is read and not
            /// rebuilt.
            /// </summary>
            public static System.Action<GridColumnConfigurator<TagDTO>> SortTagsByCode;
            public static System.Action<GridColumnConfigurator<TagDTO>> SortTagsByCodeAndName;
            /// <summary>
            /// Lazily filled by BuildTagCodeSort to configure its ActiveDisplay column, using the
            /// same null-check-then-assign pattern.
            /// </summary>
            public static System.Action<GridColumnBuilder2<TagDTO, string>> TagActiveDisplayBinder;
            public static System.Action<GridColumnBuilder2<TagDTO, string>> TagNameSetter;
            /// <summary>
            /// The column is invisible yet carries a descending sort order, so rows are ordered by
            /// its value without the user seeing it. Hiding it from customization keeps the user
            /// from restoring it.
            /// </summary>
            internal void ConfigureSortedIdColumn(GridColumnBuilder2<RequisitionPickerDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(401574)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureIdColumn(GridColumnBuilder2<RequisitionPickerDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(335875)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// NotSet means the column follows the grid-wide auto-size setting, and the explicit
            /// width of 100 gives its starting size.
            /// </summary>
            internal void ConfigureCodeColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(394306)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal string SelectCode(RequisitionPickerDTO requisition)
            {
                return requisition.Code;
            }

            /// <summary>
            /// The display format is a resource string, so the date's on-screen shape is changed
            /// there, not in code.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<RequisitionPickerDTO, DateTime> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat(ResourceStrings.GetString2(392919));
            }

            internal void ConfigureDescriptionColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal string SelectPatientLastName(RequisitionPickerDTO requisition)
            {
                return requisition.PatientLastName;
            }

            internal void ConfigurePatientLastNameColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal string SelectPatientFirstName(RequisitionPickerDTO requisition)
            {
                return requisition.PatientFirstName;
            }

            /// <summary>
            /// Same shape as the other fixed-width text columns, but it is typed DateTime? and uses
            /// its own resource-based format string.
            /// </summary>
            internal void ConfigureNullableDateColumn(GridColumnBuilder2<RequisitionPickerDTO, DateTime?> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(306786)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal void ConfigureIntegerColumn(GridColumnBuilder2<RequisitionPickerDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(347430)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// DisplayedCells sizes the column to the widest value among rows currently on screen,
            /// so its width can change as the user scrolls.
            /// </summary>
            internal void ConfigureClientNameColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(147337)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string SelectClientName(RequisitionPickerDTO requisition)
            {
                return requisition.ClientName;
            }

            internal void ConfigureUnitColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(107156)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal string SelectUnit(RequisitionPickerDTO requisition)
            {
                return requisition.Unit;
            }

            internal void ConfigureRoomColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                // Narrower than the other fixed columns: 70 instead of 100.
                builder.WithCaption(ResourceStrings.GetString2(400838)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(70);
            }

            internal string SelectRoom(RequisitionPickerDTO requisition)
            {
                return requisition.Room;
            }

            internal void ConfigureTestsColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(18281)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string SelectTestsDisplay(RequisitionPickerDTO requisition)
            {
                return requisition.TestsDisplay;
            }

            internal void ConfigureTagColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(17576)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string SelectTagDisplay(RequisitionPickerDTO requisition)
            {
                return requisition.TagDisplay;
            }

            /// <summary>
            /// Uses the same caption resource id as the ActiveDisplay columns in the tag
            /// configurators below.
            /// </summary>
            internal void ConfigureStatusColumn(GridColumnBuilder2<RequisitionPickerDTO, RequisitionStatus> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(70);
            }

            internal void ConfigureCollectedByColumn(GridColumnBuilder2<RequisitionPickerDTO, string> builder)
            {
                // Starts hidden but is not hidden from customization, so unlike the id columns the
                // user can turn it on from the column chooser.
                builder.WithCaption(ResourceStrings.GetString2(175095)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false);
            }

            internal string SelectCollectedByFullName(RequisitionPickerDTO requisition)
            {
                return requisition.CollectedByFullName;
            }

            /// <summary>
            /// Returns PatientId. SelectPatientIdValue returns the same value.
            /// </summary>
            internal int SelectPatientId(RequisitionPickerDTO picker)
            {
                return picker.PatientId;
            }

            internal int SelectPatientIdValue(RequisitionPickerDTO requisition)
            {
                return requisition.PatientId;
            }

            /// <summary>
            /// Both orderings are descending. Each `??` builds its delegate from Instance only
            /// while the static field is null. For example, on the first call both fields are null,
            /// so both are assigned. On the second call the stored delegates are passed straight
            /// through.
            /// </summary>
            internal void ApplyTagSort(IDtoQuery2<TagDTO> query)
            {
                query.SortBy(SortTagsByCode ?? (SortTagsByCode = Instance.BuildTagCodeSort), ColumnSortOrder.Descending)
                    .ThenSortBy(SortTagsByCodeAndName ?? (SortTagsByCodeAndName = Instance.BuildTagCodeThenNameSort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds three columns: Code, Name and ActiveDisplay, all with the same default
            /// arguments. Only ActiveDisplay gets a builder callback. That callback is the cached
            /// TagActiveDisplayBinder, created from Instance the first time this runs.
            /// </summary>
            internal void BuildTagCodeSort(GridColumnConfigurator<TagDTO> configurator)
            {
                configurator
                    .AddEditableColumn(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(tag => tag.ActiveDisplay, TagActiveDisplayBinder ?? (TagActiveDisplayBinder = Instance.SetTagActiveDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetTagActiveDisplay(GridColumnBuilder2<TagDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as BuildTagCodeSort. The only difference is that
            /// ActiveDisplay is configured through the TagNameSetter cache.
            /// </summary>
            internal void BuildTagCodeThenNameSort(GridColumnConfigurator<TagDTO> configurator)
            {
                configurator
                    .AddEditableColumn(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(tag => tag.ActiveDisplay, TagNameSetter ?? (TagNameSetter = Instance.ApplyTagNameColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the same caption as SetTagActiveDisplay, despite the different name.
            /// </summary>
            internal void ApplyTagNameColumn(GridColumnBuilder2<TagDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Returns Id. SelectIdValue returns the same value.
            /// </summary>
            internal int SelectId(RequisitionPickerDTO requisition)
            {
                return requisition.Id;
            }

            internal int SelectIdValue(RequisitionPickerDTO requisition)
            {
                return requisition.Id;
            }
        }

        /// <summary>
        /// Both fields must be set before LoadPickerRequisitions is called. ToList runs the service
        /// result at once and hands the caller its own list.
        /// </summary>
        private sealed class PickerRequisitionLoader
        {
            public List<int> RequisitionIds;
            public RequisitionService PickerService;

            internal List<RequisitionPickerDTO> LoadPickerRequisitions()
            {
                // The ids are passed as given. Any filtering of duplicates or unknown ids happens
                // inside the service, not here.
                return PickerService.GetPickerRequisitionByIds(RequisitionIds).ToList();
            }
        }

        private sealed partial class AdditionalFeeBatch
        {
            public List<int> AdditionalFeeIds;
            public AditionalFeeService BillingFeeService;
            /// <summary>
            /// Receives the links built by AddLinkedFee. It must already hold a list, because
            /// AddLinkedFee calls Add on it directly.
            /// </summary>
            public List<M2MBillingAdditionalFeeRequisitionDTO> AdditionalFeeRequisitions;

            /// <summary>
            /// Appends one link per call with the billing level fixed to Client. No duplicate check
            /// is made, so calling twice with the same id adds two entries.
            /// </summary>
            internal void AddLinkedFee(int additionalFeeId)
            {
                AdditionalFeeRequisitions.Add(new M2MBillingAdditionalFeeRequisitionDTO { AdditionalFeeId = additionalFeeId, BillingLevel = BillChargeStatus.Client });
            }
        }
    }
}
