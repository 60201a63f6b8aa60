/*
 * Sets up the permitted-diagnosis grid and the CPT code lookup for this edit form, and reads
 * permitted bill types and comments through a short-lived billing service. The grid is filtered by
 * filterExpression, allows multi-select, shows four columns and has a Tools menu whose Refresh
 * entry runs OnApplyClick. The lookup binds active CPT codes, showing Name and storing cdtCode.
 * Each loader creates its own service instance, disposes it before returning, and passes
 * RowLimit.Value as the key.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LIS.Express.Core;
using LIS.Express.Core.BarItems;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using C = LIS.Express.Helpers.LanguageConstants;

namespace App.Billing
{
    internal partial class BillingPermittedDiagnosisForm : EntityEditForm
    {
        private void BuildGridColumns(EntityGridController<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisGridDTO> grdDiagnoses)
        {
            // Every AddColumn call passes nulls and false for its optional settings; only
            // CptCodeName and Status are given explicit captions.
            grdDiagnoses
                .SetFilter(filterExpression)
                .WithMultiSelect(true)

                .AddColumn(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.CptCodeName, c => c.WithCaption("CPT Code"), null, null, null, false, Priority2.None, null, false)

                .AddColumn(x => x.Gender, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.StatusFormatted, c => c.WithCaption("Status"), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = C.LIS_Express_Tools,
                    Caption = C.LIS_Express_Tools,
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // Name and caption share one language constant, and a click runs
                            // OnApplyClick.
                            Name = C.LIS_Express_Refresh,
                            Caption = C.LIS_Express_Refresh,
                            ClickEvent = OnApplyClick
                        }
                    }
                });
        }

        private void FilterActiveCptCodes(LookupEditor<CptCodeDTO> grdCptCodeHelper)
        {
            // The source is keyed on cdtCode, which is also the value member, so the editor's
            // value is that key while Name is the text shown; Code and Name are the visible
            // columns.
            grdCptCodeHelper
                .SetSource(cptCodeService.GetActives(), null, "cdtCode")
                .SetDisplayMember("Name")
                .SetValueMember("cdtCode")
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null);
        }

        private IList<int> LoadPermittedBillTypes()
        {
            using (var billingPermittedDiagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<BillingPermittedDiagnosisServices>())
            {
                // The service is disposed when the using block exits, including when this call
                // throws.
                return billingPermittedDiagnosisServices.GetPermittedDxBillTypes(RowLimit.Value);
            }
        }

        private string LoadPermittedDxComments()
        {
            using (var billingPermittedDiagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<BillingPermittedDiagnosisServices>())
            {
                // Follows the same pattern as LoadPermittedBillTypes, returning comment text for
                // the same RowLimit.Value key.
                return billingPermittedDiagnosisServices.GetPermittedDxCommentsById(RowLimit.Value);
            }
        }
    }
}
