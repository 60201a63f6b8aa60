/*
 * Supplies the callbacks, value readers and small state holders that the bill type editor's grids,
 * lookups and save steps run through. Payer and travel fee lookups are sorted through query
 * delegates that add a code column and then a name column on the configurator the first call
 * returns, with captions taken from resource ids. The payer delegates are built from the single
 * shared Instance and cached in static fields on first use, so later calls reuse the same delegate
 * objects. Editor readers turn controls back into values. The loader, saver and update classes
 * carry a bill type id, a service and a DTO in public fields that must be filled before their one
 * method runs, and the savers take the id and service from a loader object rather than from fields
 * of their own.
 */
namespace App.Billing
{

    using System;
    using System.Linq;
    using System.Collections.Generic;
    using DevExpress.Data;

    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.Domain.Data.Entities.Billing;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;

    internal partial class BillTypeEditor : GridForm {
        private sealed partial class BillTypeGridHandlers {
            /// <summary>
            /// Delegate caches that stay null until the first SortByCode or column setup call
            /// stores a delegate bound to Instance; after that the stored delegate is reused.
            /// </summary>
            public static Action<GridColumnConfigurator<PayerDTO>> CodeSortHandler;
            public static Action<GridColumnConfigurator<PayerDTO>> NameSortOrderHandler;
            public static Action<GridColumnBuilder2<PayerDTO, string>> NameSortHandler;
            public static Action<GridColumnBuilder2<PayerDTO, string>> NameFilterHandler;
            /// <summary>
            /// The one object that the cached delegates and BindTravelFeeSort bind to; the methods
            /// here read no instance fields, so a single object serves every grid.
            /// </summary>
            public static readonly BillTypeGridHandlers Instance = new BillTypeGridHandlers();

            
            internal void SortByCode(IDtoQuery2<PayerDTO> query) {
                // Sorts descending by the columns of the first configurator, then descending by
                // those of the second. Both configurators add the same code and name columns and
                // differ only in which cached caption callback the name column gets. Each ??
                // assignment builds its delegate on the first call only; on a second call
                // CodeSortHandler is already non-null and is reused.
                query.SortBy(CodeSortHandler ?? (CodeSortHandler = Instance.FilterByCodeAndName), ColumnSortOrder.Descending).ThenSortBy(NameSortOrderHandler ?? (NameSortOrderHandler = Instance.SortByCodeThenName), ColumnSortOrder.Descending);
            }
            
            internal void FilterByCodeAndName(GridColumnConfigurator<PayerDTO> configurator) {
                // The code column gets no builder callback, and every optional argument is null,
                // false or Priority2.None. The name column is added on the configurator this call
                // returns, so it follows code.
                GridColumnConfigurator<PayerDTO> codeColumn = configurator.AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                codeColumn.AddEditableColumn<string>(p => p.Name, NameSortHandler ?? (NameSortHandler = Instance.ApplyNameSortOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
            
            internal void ApplyNameSortOrder(GridColumnBuilder2<PayerDTO, string> column) {
                // ApplyNameFilterOrder and ApplyTravelFeeNameCaption use this same resource id, so
                // the name column title is the same in these lookups.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }
            
            internal void SortByCodeThenName(GridColumnConfigurator<PayerDTO> configurator) {
                // Builds the same columns as FilterByCodeAndName; the only difference is that the
                // name caption callback comes from NameFilterHandler.
                GridColumnConfigurator<PayerDTO> codeColumn = configurator.AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                codeColumn.AddEditableColumn<string>(p => p.Name, NameFilterHandler ?? (NameFilterHandler = Instance.ApplyNameFilterOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
            
            internal void ApplyNameFilterOrder(GridColumnBuilder2<PayerDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }
            
            internal EnumItem CreatePaymentLevelItem(BillingPaymentLevel i) {
                // The display text comes from EnumHelper, and the enum value itself is stored on
                // the item.
                return new EnumItem(EnumHelper.ValueToString<BillingPaymentLevel>(i, true), i);
            }
            
            internal EnumItem CreateBillingFormatItem(BillingFormat i) {
                return new EnumItem(EnumHelper.ValueToString<BillingFormat>(i, true), i);
            }
            
            internal EnumItem CreateClaimIndicatorItem(BillingClaimIndicator i) {
                // String.Replace changes every occurrence of "Form" in the display text, so a text
                // such as "Paper Form" becomes "Paper Claim Form", and text without "Form" is left
                // as it is.
                return new EnumItem(EnumHelper.ValueToString<BillingClaimIndicator>(i, true).Replace("Form", "Claim Form"), i);
            }
            
            internal void ApplyClearingHouseNameSort(GridColumnBuilder2<ClearingHouseDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Value readers for the field bindings: text editors give their text, the enum combos
            /// their index cast to the enum (the items are listed in enum order, as in
            /// ApplyFormToEntity), and the clearing house lookup its selected id.
            /// </summary>
            internal string ReadEditorText(LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit control) {
                // Returns the control's current text as is, with no trimming. The lettered
                // variants below do the same for separate bindings, so changing one reader leaves
                // the others untouched.
                return control.Text;
            }
            
            internal string ReadEditorTextB(LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit control) {
                return control.Text;
            }
            
            /// <summary>
            /// No mask handling happens here; the value is whatever the control's Text property
            /// gives at the moment of the read.
            /// </summary>
            internal string ReadCellText(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextB(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextC(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextD(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextE(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextF(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextG(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextH(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextI(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextJ(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextK(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextL(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextM(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextN(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextO(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextP(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextQ(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal string ReadCellTextR(MaskedTextEditor control) {
                return control.Text;
            }
            
            internal BillingPaymentLevel ReadPaymentLevel(DevExpress.XtraEditors.ComboBoxEdit control) {
                // The cast does not check range, so an index that matches no enum member, such as
                // -1, gives an undeclared enum value rather than an error.
                return (BillingPaymentLevel)control.SelectedIndex;
            }
            
            internal BillingPaymentLevel ReadPaymentLevelB(DevExpress.XtraEditors.ComboBoxEdit control) {
                return (BillingPaymentLevel)control.SelectedIndex;
            }
            
            internal BillingFormat ReadBillingFormat(DevExpress.XtraEditors.ComboBoxEdit control) {
                // Same unchecked index-to-enum cast as the payment level readers.
                return (BillingFormat)control.SelectedIndex;
            }
            
            internal BillingFormat ReadBillingFormatB(DevExpress.XtraEditors.ComboBoxEdit control) {
                return (BillingFormat)control.SelectedIndex;
            }
            
            internal BillingClaimIndicator ReadClaimIndicator(DevExpress.XtraEditors.ComboBoxEdit control) {
                return (BillingClaimIndicator)control.SelectedIndex;
            }
            
            internal BillingClaimIndicator ReadClaimIndicatorB(DevExpress.XtraEditors.ComboBoxEdit control) {
                return (BillingClaimIndicator)control.SelectedIndex;
            }
            
            internal int? ReadRowKey(SearchLookUpControl control) {
                // The nullable id is passed through unchanged, so a null selection reaches the
                // binding as null rather than 0.
                return control.SelectedId;
            }
            
            internal int? ReadRowKeyB(SearchLookUpControl control) {
                return control.SelectedId;
            }
            
            /// <summary>
            /// Code columns size to the rows on screen.
            /// </summary>
            internal void SetBillTypeAutoSize(GridColumnBuilder2<BillTypeDTO, string> column) {
                // The width is recomputed from the visible rows, so it can shift after scrolling
                // or reloading.
                column.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
            }
            
            internal void SetBillTypeAutoSizeB(GridColumnBuilder2<BillTypeDTO, string> column) {
                column.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
            }
            
            /// <summary>
            /// The status column carries the status caption, as the clearing house lookup does.
            /// </summary>
            internal void SetColumnCaption(GridColumnBuilder2<BillTypeDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            
            internal void SetColumnCaptionB(GridColumnBuilder2<BillTypeDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
            
            /// <summary>
            /// Travel fee browser columns: code, then name, both sorted descending as for payers.
            /// </summary>
            internal void BindTravelFeeSort(IDtoQuery2<TravelFeeDTO> query) {
                // Unlike the payer sort, this has no ThenSortBy and no cache: each call creates a
                // new delegate bound to Instance.
                query.SortBy(Instance.AddTravelFeeColumns, ColumnSortOrder.Descending);
            }
            
            internal void AddTravelFeeColumns(GridColumnConfigurator<TravelFeeDTO> configurator) {
                GridColumnConfigurator<TravelFeeDTO> codeColumn = configurator.AddEditableColumn<string>(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // The name column is chained on the code column's configurator, as for payers, and
                // uses the shared name caption id.
                codeColumn.AddEditableColumn<string>(t => t.Name, Instance.ApplyTravelFeeNameCaption, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
            
            internal void ApplyTravelFeeNameCaption(GridColumnBuilder2<TravelFeeDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

        }
        
        
        /// <summary>
        /// Holds the arguments for one UpdateRequiredInfo call. The caller sets all three public
        /// fields first, because SaveRequiredInfo reads them only when it runs.
        /// </summary>
        private sealed class RequiredInfoUpdate
        {
            public int BillTypeId;
            public BillTypeDTO BillType;
            public BillTypeService ServiceInstance;
            
            public RequiredInfoUpdate()
            {
            }
            
            internal void SaveRequiredInfo()
            {
                // The fields are read at call time, so any change made to BillType between setup
                // and this call is what gets saved.
                this.ServiceInstance.UpdateRequiredInfo(this.BillTypeId, this.BillType);
            }
        }

        /// <summary>
        /// Carries the id and service used both to load travel fee ids and, through TravelFeeSaver,
        /// to save them.
        /// </summary>
        private sealed class TravelFeeLoader
        {
            public int BillTypeId;
            public BillTypeService Service;

            public TravelFeeLoader()
            {
            }

            internal List<int> LoadTravelFeeIds()
            {
                // ToList runs the service call now and returns a new list, so later reads of the
                // result do not call the service again.
                return this.Service.GetTravelFeesByBillTypeId(this.BillTypeId).ToList();
            }
        }

        private sealed class TravelFeeSaver
        {
            public BillTypeDTO BillType;
            /// <summary>
            /// The saver has no id or service of its own and reads both from this loader. The
            /// loader must be assigned and filled before SaveTravelFees runs, or the call throws
            /// NullReferenceException.
            /// </summary>
            public TravelFeeLoader TravelFeeContext;
            
            public TravelFeeSaver()
            {
            }
            
            internal void SaveTravelFees()
            {
                // The id passed is the loader's BillTypeId, not anything read from BillType.
                this.TravelFeeContext.Service.UpdateTravelFees(this.TravelFeeContext.BillTypeId, this.BillType);
            }
        }

        /// <summary>
        /// Mirrors TravelFeeLoader for payer ids; PayerSaver depends on it for the id and the
        /// service.
        /// </summary>
        private sealed class PayerLoader
        {
            public int BillTypeId;
            public BillTypeService Service;

            public PayerLoader()
            {
            }

            internal List<int> LoadPayerIds()
            {
                // The payer ids are materialized into a new list when this is called, in the same
                // way as the travel fee ids.
                return this.Service.GetPayersByBillTypeId(this.BillTypeId).ToList();
            }
        }

        private sealed class PayerSaver
        {
            public BillTypeDTO BillType;
            /// <summary>
            /// Must be set before SavePayers runs, because the id and service are read through it.
            /// </summary>
            public PayerLoader PayerContext;
            
            public PayerSaver()
            {
            }
            
            internal void SavePayers()
            {
                // Writes the DTO against the loader's id, so the loader and this saver must refer
                // to the same bill type.
                this.PayerContext.Service.UpdatePayers(this.PayerContext.BillTypeId, this.BillType);
            }
        }
        
        private sealed partial class BillTypeGridContext
         {
            /// <summary>
            /// Bundles the editor, the bill type entity query and two mapping callbacks for the
            /// bill type grid. The empty constructor leaves every field null until the caller
            /// assigns it.
            /// </summary>
            public BillTypeEditor Owner;
            public IQueryable<BillingBillType> BillTypes;
            /// <summary>
            /// Maps the whole entity query to a DTO query, rather than mapping one entity at a
            /// time.
            /// </summary>
            public Func<IQueryable<BillingBillType>, IQueryable<BillTypeDTO>> ProjectToDto;
            /// <summary>
            /// Receives the grid that pairs BillingBillType entities with BillTypeDTO rows.
            /// </summary>
            public Action<EntityGrid<BillingBillType, BillTypeDTO>> MapToDto;
            
            public BillTypeGridContext()
            {
            }
        }
    }
}
