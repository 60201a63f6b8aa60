using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class BillingRuleEditForm
    {
        /// <summary>
        /// Holds the payers read for the payer lookup and fills the lookup with them.
        /// </summary>
        private sealed class PayerListHolder
        {
            public IList<PayerDTO> Items;

            internal void ApplyPayerSort(LookupEditor<PayerDTO> editor)
            {
                editor.SetSource(Items.AsQueryable(), null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null);
            }
        }

        /// <summary>
        /// Holds the clients read for the client lookup and fills the lookup with them.
        /// </summary>
        private sealed class EntitySortClosure
        {
            public IQueryable<ClientSummary> Items;

            internal void ApplyNameSort(LookupEditor<ClientSummary> editor)
            {
                editor.SetSource(Items, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
            }
        }

        /// <summary>
        /// Holds the active patients read for the patient lookup and fills the lookup with them.
        /// </summary>
        private sealed class PatientLoadContext
        {
            public IQueryable<PatientDTO> Items;

            internal void ApplyPatientSort(LookupEditor<PatientDTO> editor)
            {
                editor.SetSource(Items, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.LastName, null, null, null, null)
                    .AddColumn(x => x.FirstName, null, null, null, null);
            }
        }

        /// <summary>
        /// Holds the bill types read for the bill type lookup and fills the lookup with them.
        /// </summary>
        private sealed class BillTypeCache
        {
            public IQueryable<BillTypeDTO> BillTypes;

            internal void ApplyBillTypeSort(LookupEditor<BillTypeDTO> editor)
            {
                editor.SetSource(BillTypes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null);
            }
        }

        /// <summary>
        /// Holds the CPT codes read for the CPT code picker and fills the picker with them.
        /// </summary>
        private sealed class CptCodeLoadContext
        {
            public IQueryable<CptCodeDTO> Items;

            internal void ApplyCptCodeMultiSelect(GridLookUpBuilder<M2MBillingRuleCptCodeDTO, CptCodeDTO> builder)
            {
                builder.WithSource(Items, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(160931))
                    .WithValueMember(ResourceStrings.GetString2(82514))
                    .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null);
            }
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// A picked CPT code becomes a rule-to-code link with one unit at the code's price.
            /// </summary>
            internal M2MBillingRuleCptCodeDTO ToM2MBillingRuleCptCode(CptCodeDTO cptCode)
            {
                return cptCode == null ? null : new M2MBillingRuleCptCodeDTO
                {
                    Id = cptCode.Id,
                    Code = cptCode.Code,
                    Name = cptCode.Name,
                    Price = cptCode.Price,
                    Quantity = 1,
                    CptCodeId = cptCode.Id,
                    Active = cptCode.Active
                };
            }

            internal void OrderM2MBillingRuleCptCodes(GridBuilder<M2MBillingRuleCptCodeDTO> builder)
            {
                builder
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddDisplayColumn(x => x.Price, null, null, null, null)
                    .AddDisplayColumn(x => x.Quantity, null, null, null, null);
            }
        }
    }
}
