/*
 * The nested classes hold small pieces of captured state and instance methods that serve as
 * callbacks when the grids and lookups of the billing filters form are built. DelegateCache keeps
 * static delegate fields that are created on first use from its shared Instance and then reused,
 * so each later grid setup passes the same delegate object. The other classes each hold one value,
 * query or view assigned by their creator before their method is called. ChargeRequest opens a CPT
 * code service for one call and returns the codes of a charge as a list.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class BillingGridFilters : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Null until CptCodeFilter.ConfigureLookup first runs, which fills it with
            /// SortCptCodes and reuses it afterwards.
            /// </summary>
            public static Action<GridColumnBuilder2<CptCodeDTO, string>> CptCodeSetter;
            /// <summary>
            /// Null until OrderPriceRules first runs, which fills it with IsInactive.
            /// </summary>
            public static Func<M2MBillingCptCodePriceRuleDTO, bool> InactiveRuleFilter;
            /// <summary>
            /// Only sets the column caption from resource string 13842; no ordering is applied
            /// here.
            /// </summary>
            internal void SortOrganisms(GridColumnBuilder2<OrganismDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void SortSensitivities(GridColumnBuilder2<SensitivityDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Used as a projection, so the payer must not be null or the member access throws.
            /// </summary>
            internal int GetPayerId(PayerDTO payer)
            {
                return payer.Id;
            }

            internal void SortCptCodes(GridColumnBuilder2<CptCodeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// A code with Id 7 and Active false yields a rule with Id 7, CptCodeId 7, Quantity 1
            /// and both flags false, which IsInactive then reports as inactive.
            /// </summary>
            internal M2MBillingCptCodePriceRuleDTO ToPriceRule(CptCodeDTO x)
            {
                if (x != null)
                {
                    return new M2MBillingCptCodePriceRuleDTO
                    {
                        Id = x.Id,
                        Code = x.Code,
                        Name = x.Name,
                        Price = x.Price,
                        Quantity = 1,
                        CptCodeId = x.Id,
                        Active = x.Active,
                        CptCodeActive = x.Active
                    };
                }

                return null;
            }

            internal void OrderPriceRules(GridBuilder<M2MBillingCptCodePriceRuleDTO> grid)
            {
                // Code and Name become editable columns, the rest display columns, and rows are
                // highlighted where InactiveRuleFilter returns true; the ?? assignment builds that
                // delegate only on the first call.
                grid.AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddDisplayColumn(x => x.Price, null, null, null, null)
                    .AddDisplayColumn(x => x.Quantity, null, null, null, null)
                    .AddDisplayColumn(x => x.POS, null, null, null, null)
                    .AddDisplayColumn(x => x.TOS, null, null, null, null)
                    .HighlightRows(InactiveRuleFilter ?? (InactiveRuleFilter = Instance.IsInactive), null, false);
            }

            /// <summary>
            /// Reads CptCodeActive rather than Active, so highlighting follows the flag copied from
            /// the CPT code.
            /// </summary>
            internal bool IsInactive(M2MBillingCptCodePriceRuleDTO rule)
            {
                return !rule.CptCodeActive;
            }
        }

        private sealed class GridSelectionState
        {
            /// <summary>
            /// Must be assigned before GetRow is called.
            /// </summary>
            public GridView View;

            /// <summary>
            /// Returns the row as object, so callers cast it to the row type they expect.
            /// </summary>
            internal object GetRow(int rowHandle)
            {
                return View.GetRow(rowHandle);
            }
        }

        private sealed class PriceRuleHolder
        {
            public BillingPriceRuleDetailsDTO Model;

            /// <summary>
            /// Model must be set first; copying its Id links the rule to that price rule.
            /// </summary>
            internal void AssignRuleId(M2MBillingCptCodePriceRuleDTO rule)
            {
                rule.BillingPriceRuleId = Model.Id;
            }
        }

        private sealed class TravelFeeFilter
        {
            public IQueryable<TravelFeeDTO> TravelFees;

            internal void ConfigureLookup(LookupEditor<TravelFeeDTO> editor)
            {
                // The value member uses the same resource key as the source's third argument, and
                // the status column takes the cached TravelFeeSetter, created once on first use.
                editor.SetSource(TravelFees, null, ResourceStrings.GetString2(82514))
                      .SetDisplayMember(ResourceStrings.GetString2(160931))
                      .SetValueMember(ResourceStrings.GetString2(82514))
                      .AddColumn(x => x.Code, null, null, null, null)
                      .AddColumn(x => x.Name, null, null, null, null)
                      .AddColumn(x => x.StatusFormatted,
                                 DelegateCache.TravelFeeSetter ?? (DelegateCache.TravelFeeSetter = DelegateCache.Instance.ConfigureTravelFeeValue),
                                 null, null, null);
            }
        }

        private sealed class IdSetClosure
        {
            /// <summary>
            /// Set by the creator and read by whatever filter captures this instance.
            /// </summary>
            public HashSet<int> Ids;
        }

        private sealed class CptCodeFilter
        {
            public IQueryable<CptCodeDTO> CptCodes;

            internal void ConfigureLookup(GridLookUpBuilder<M2MBillingCptCodePriceRuleDTO, CptCodeDTO> builder)
            {
                // Checkbox row selection lets several CPT codes be picked at once, and the active
                // column reuses the cached CptCodeSetter.
                builder.WithSource(CptCodes, null, ResourceStrings.GetString2(82514))
                       .WithDisplayMember(ResourceStrings.GetString2(160931))
                       .WithValueMember(ResourceStrings.GetString2(82514))
                       .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                       .AddColumn(x => x.Code, null, null, null, null)
                       .AddColumn(x => x.Name, null, null, null, null)
                       .AddColumn(x => x.ActiveDisplay,
                                  DelegateCache.CptCodeSetter ?? (DelegateCache.CptCodeSetter = DelegateCache.Instance.SortCptCodes),
                                  null, null, null);
            }
        }

        private sealed class ChargeRequest
        {
            public BillingCharge Charge;
            /// <summary>
            /// Must have a value when FetchCptCodes runs, since Value throws
            /// InvalidOperationException on null.
            /// </summary>
            public int? DepartmentId;

            /// <summary>
            /// The CPT codes of the chosen chargeable item, read with a service of its own.
            /// </summary>
            internal List<CptCodeDTO> FetchCptCodes()
            {
                // ToList runs inside the using block, so all codes are read before the service is
                // disposed.
                using (var cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeService>())
                {
                    return cptCodeService.GetCptCodeByChargeId(Charge, DepartmentId.Value).ToList();
                }
            }
        }
    }
}
