/*
 * Configures the diagnosis grid's filter and columns, fills the CPT code lookup with active codes,
 * and loads the permitted bill types and diagnosis comments for the current RowLimit value. Each
 * load method opens its own diagnosis service instance and disposes it before returning, so no
 * service state is kept between calls.
 */
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;
using LIS.Express.ViewModels.Rules;

namespace App.Billing
{
    internal partial class AgeSelectionForm : EntityEditForm
    {
        private void ConfigureDiagnosisGrid(EntityGridController<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisGridDTO> grid)
        {
            // Multi-select is turned on, so several diagnoses can be chosen at once. Only the
            // CptCodeName and StatusFormatted columns get explicit captions; Name and Gender keep
            // their defaults.
            grid.SetFilter(currentExpressionFilter).WithMultiSelect(true)
                .AddColumn(
                    c => c.Name
                    , null, null, null, null, false, Priority2.None, null, false
                )
                .AddColumn(
                    c => c.CptCodeName
                    , col => col.WithCaption("Code")
                    , null, null, null, false, Priority2.None, null, false
                )
                .AddColumn(
                    c => c.Gender
                    , null, null, null, null, false, Priority2.None, null, false
                )
                .AddColumn(
                    c => c.StatusFormatted
                    , col => col.WithCaption("Status")
                    , null, null, null, false, Priority2.None, null, false
                );
        }

        private void SortCptCodes(LookupEditor<CptCodeDTO> editor)
        {
            // The same resource key is passed to SetSource and SetValueMember, so the editor's
            // values come from that one member of the active CPT codes.
            editor.SetSource(cptCodeService.GetActives(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(354728))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(c => c.Code, null, null, null, null)
                .AddColumn(c => c.Name, null, null, null, null);
        }

        private IList<int> LoadPermittedBillTypes()
        {
            // The service is created for this call only and disposed by the using block once the
            // list is returned.
            using (var billingPermittedDiagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingPermittedDiagnosisServices>())
                return billingPermittedDiagnosisServices.GetPermittedDxBillTypes(RowLimit.Value);
        }

        private string LoadPermittedDxComments()
        {
            // Follows the same pattern as LoadPermittedBillTypes but returns a single string for
            // the same RowLimit value.
            using (var billingPermittedDiagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingPermittedDiagnosisServices>())
                return billingPermittedDiagnosisServices.GetPermittedDxCommentsById(RowLimit.Value);
        }
    }
}
