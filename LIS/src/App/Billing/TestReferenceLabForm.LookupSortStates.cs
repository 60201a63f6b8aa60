/*
 * Each nested helper holds a queryable of lookup rows and, when its apply method runs, binds that
 * queryable to the given editor or builder and adds a fixed set of columns. The queryable field is
 * read only at that call, so assign it first. The two LOINC helpers differ only in the sort method
 * on the ActiveDisplay column. The two specimen helpers also differ in targeting LookupEditor
 * versus GridLookUpBuilder.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace App.Billing {
    internal partial class TestReferenceLabForm : ScannerForm {
        private sealed class SpecimenTypeSorter {
            public IQueryable<SpecimenTypeDTO> SpecimenTypes;

            /// <summary>
            /// Columns appear in the order added. Only the ActiveDisplay column passes a method,
            /// SortSpecimenTypeById, in the second argument, while the others pass null there.
            /// </summary>
            internal void ApplySpecimenSort(LookupEditor<SpecimenTypeDTO> editor) {
                // The same resource key is passed with the source and as the value member, so the
                // two stay in step.
                editor.SetSource(SpecimenTypes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null)
                    .AddColumn<string>(x => x.ActiveDisplay, SortSpecimenTypeById, null, null, null);
            }
        }

        private sealed class LoincCodeSorter {
            public IQueryable<LOINCCodeDTO> LoincCodes;

            /// <summary>
            /// Matches ApplyLoincOrdering except that the last column gets SortLoincCodeById
            /// instead of SortLoincCodeByIdAlt.
            /// </summary>
            internal void ApplyLoincSort(LookupEditor<LOINCCodeDTO> editor) {
                editor.SetSource(LoincCodes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.OrderCode, null, null, null, null)
                    .AddColumn<string>(x => x.ResultCode, null, null, null, null)
                    .AddColumn<string>(x => x.ActiveDisplay, SortLoincCodeById, null, null, null);
            }
        }

        private sealed class LoincCodeOrdering {
            public IQueryable<LOINCCodeDTO> LoincCodes;

            internal void ApplyLoincOrdering(LookupEditor<LOINCCodeDTO> editor) {
                editor.SetSource(LoincCodes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.OrderCode, null, null, null, null)
                    .AddColumn<string>(x => x.ResultCode, null, null, null, null)
                    .AddColumn<string>(x => x.ActiveDisplay, SortLoincCodeByIdAlt, null, null, null);
            }
        }

        private sealed class SpecimenTypeLookupState {
            public IQueryable<SpecimenTypeDTO> SpecimenTypes;

            /// <summary>
            /// Uses the builder's With-prefixed calls and attaches SortSpecimenTypeByIdAlt, but
            /// otherwise adds the same columns as ApplySpecimenSort.
            /// </summary>
            internal void ApplySpecimenOrdering(GridLookUpBuilder<SpecimenTypeDTO, SpecimenTypeDTO> builder) {
                builder.WithSource(SpecimenTypes, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(160931))
                    .WithValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null)
                    .AddColumn<string>(x => x.ActiveDisplay, SortSpecimenTypeByIdAlt, null, null, null);
            }
        }

        private sealed partial class LocationFilterContext {
            /// <summary>
            /// Reference to the form, to be assigned from outside alongside LocationRefLabs.
            /// </summary>
            public TestReferenceLabForm Owner;
            public IQueryable<LocationRefLabDTO> LocationRefLabs;
        }
    }
}
