/*
 * Sets up the editor and grid for a patient's billing records, reading its data from billingData.
 * BuildBillingGrid adds the filter button to the toolbar, registers the form's handlers with the
 * editor, and binds the bill type and payer lookups to BillTypeId and PayerId. It also hands
 * ConfigureGridColumns to the editor, to run once the query is built. ConfigureGridColumns fills
 * the grid and sets up its columns. The last two helpers pass billingData results straight
 * through.
 */
using LIS.Express.Controls.AdvancedLookUpEdit;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing;

internal partial class BillingInfoForm : GridForm
{
    private void BuildBillingGrid(EntityEditor<PatientBillingInformation, PatientBillingInformationDTO> editor)
    {
        // The editor only stores these handlers and bindings, so none of them runs here. Each
        // lookup's Value feeds a nullable int on the DTO.
        editor
            .AddToolbarControls(new Control[] { filterButton })
            .OnDtoLoaded(LoadBillingInformation)
            .AddRowAction(FillBillingInformation)
            .AddEventHandler(OnResetClick, true)
            .OnResultLoaded(ValidateBillingFields)
            .AddChangeHandler(OnBillingStatusChanged)
            .OnFilterApplied(HandleBillingInfoSavingWithDialogResult)
            .OnJoinAdded(HandleBillingInfoSaving)
            .BindValue<int?, ExpressAdvancedLookUpControl>(x => x.BillTypeId, billTypeLookUp, lookUp => lookUp.Value)
            .BindValue<int?, ExpressAdvancedLookUpControl>(x => x.PayerId, payerLookUp, lookUp => lookUp.Value)
            .OnQueryBuilt(ConfigureGridColumns);
    }
    private void ConfigureGridColumns(EntityGrid<PatientBillingInformation, PatientBillingInformationDTO> grid)
    {
        // Rows come from the query and projection pair, loaded as a list. BillingOrder is the only
        // column given a sort order, so rows are listed ascending by it.
        grid
            .BindRows(billingData.QueryPatientBillingInformation(), billingData.GetPatientBillingProjection(), GridDataSourceType.List)
            .ConfigureColumn<int>(x => x.BillingOrder,
                column => column
                    .WithCaption("Order")
                    .WithSortOrder(DevExpress.Data.ColumnSortOrder.Ascending)
            )
            .ConfigureColumn<string>(x => x.BillTypeName,column=>column.WithCaption("Bill Type"))
            .ConfigureColumn<string>(x => x.PayerName,column=>column.WithCaption("Payer"))
            .ConfigureColumn<string>(x => x.InsuranceId,column=>column.WithCaption("Insurance Id"))
            .ConfigureColumn<DateTime?>(x => x.StarDate,column=>column.WithCaption("Start Date"))
            .ConfigureColumn<DateTime?>(x => x.EndDate,column=>column.WithCaption("End Date"))
            .ConfigureColumn<string>(x => x.ActiveDisplay,column=>column.WithCaption("Active"));
    }
    private IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> GetBillTypes()
    {
        return billingData.GetBillTypes();
    }
    private IList<int> GetPayerIds()
    {
        return billingData.GetOrderIds();
    }
}
