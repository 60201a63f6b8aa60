/*
 * Static helpers that take enum values, DTOs or grid builders and return display items, copied
 * rows or configured columns, with no shared state between calls. Enum helpers wrap a value with
 * its text from EnumHelper; the caption helpers only call WithCaption with a resource string; the
 * copy helpers turn a CptCodeDTO into an order or result link row; the grid setups add code, name
 * and quantity columns and attach the caption helpers to the CPT code and name columns.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace App.Billing
{
    internal partial class TestReferenceLabForm : ScannerForm
    {
        /// <summary>
        /// The item's text comes from EnumHelper.ValueToString with the second argument true, and
        /// the enum value itself is stored alongside, so a chosen item maps straight back to its
        /// value.
        /// </summary>
        private static EnumItem CreateRequisitionTypeCodeItem(RequisitionTypeCode value)
        {
            return new EnumItem(EnumHelper.ValueToString<RequisitionTypeCode>(value, true), value);
        }

        private static EnumItem CreateRequisitionTypeDescriptionItem(RequisitionTypeDescription value)
        {
            return new EnumItem(EnumHelper.ValueToString<RequisitionTypeDescription>(value, true), value);
        }

        /// <summary>
        /// Same pattern as the two factories above, applied to TestBillingType.
        /// </summary>
        private static EnumItem CreateTestBillingTypeItem(TestBillingType value)
        {
            return new EnumItem(EnumHelper.ValueToString<TestBillingType>(value, true), value);
        }

        /// <summary>
        /// Despite its name, the body only sets the column caption from resource 13842; it sets no
        /// sort order.
        /// </summary>
        private static void SortSpecimenTypeById(GridColumnBuilder2<SpecimenTypeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        private static void SortLoincCodeById(GridColumnBuilder2<LOINCCodeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Body is identical to SortLoincCodeById, so either can be passed where a LOINC column
        /// configurator is expected.
        /// </summary>
        private static void SortLoincCodeByIdAlt(GridColumnBuilder2<LOINCCodeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        private static void SortSpecimenTypeByIdAlt(GridColumnBuilder2<SpecimenTypeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Only Id, Code, Name and Active are copied into a new instance, so any other property
        /// keeps its default; a null input gives null.
        /// </summary>
        private static SpecimenTypeDTO CloneSpecimenType(SpecimenTypeDTO specimenTypeDTO)
        {
            return specimenTypeDTO != null ?
                    new SpecimenTypeDTO()
                    {
                        Id = specimenTypeDTO.Id,
                        Code = specimenTypeDTO.Code,
                        Name = specimenTypeDTO.Name,
                        Active = specimenTypeDTO.Active
                    }
                : null;
        }

        /// <summary>
        /// Every optional argument is null, so unlike the CPT grids below no caption configurator
        /// is attached to these columns.
        /// </summary>
        private static void OrderSpecimenTypesByCodeAndName(GridBuilder<SpecimenTypeDTO> builder)
        {
            builder.AddColumn(x => x.Code, null, null, null, null)
                   .AddColumn(x => x.Name, null, null, null, null);
        }

        private static void SortLocationRefLabById(GridColumnBuilder2<LocationRefLabDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        private static void SortCptCodeById(GridColumnBuilder2<CptCodeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Id and OrderCptCodeId both take the catalog code's Id, and Quantity starts at 1; for
        /// example a CPT code with Id 42 yields a row with Id 42, OrderCptCodeId 42, Quantity 1. A
        /// null input gives null.
        /// </summary>
        private static M2MTestRefLabOrderBillingCptCodeDTO CreateM2MOrderCptCode(CptCodeDTO codeDTO)
        {
            return codeDTO != null ?
                    new M2MTestRefLabOrderBillingCptCodeDTO()
                    {
                        Id = codeDTO.Id,
                        Active = codeDTO.Active,
                        OrderCptCodeId = codeDTO.Id,
                        CptCodeCode = codeDTO.Code,
                        CptCodeName = codeDTO.Name,
                        Quantity = 1
                    }
                : null;
        }

        /// <summary>
        /// Code and Name columns get their captions from the two helpers below, while Quantity is
        /// added through AddDisplayColumn instead of AddColumn and has no caption configurator.
        /// </summary>
        private static void OrderM2MOrderCptCodes(GridBuilder<M2MTestRefLabOrderBillingCptCodeDTO> builder)
        {
            builder.AddColumn(x => x.CptCodeCode, SortOrderCptCodeByCode, null, null, null)
                   .AddColumn(x => x.CptCodeName, SortOrderCptCodeByName, null, null, null)
                   .AddDisplayColumn(x => x.Quantity, null, null, null, null);
        }

        /// <summary>
        /// Resource 160893 is also used by SortResultCptCodeByCode, so the order and result grids
        /// share this heading.
        /// </summary>
        private static void SortOrderCptCodeByCode(GridColumnBuilder2<M2MTestRefLabOrderBillingCptCodeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(160893));
        }

        private static void SortOrderCptCodeByName(GridColumnBuilder2<M2MTestRefLabOrderBillingCptCodeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(160931));
        }

        private static void SortCptCodeByIdAlt(GridColumnBuilder2<CptCodeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Mirrors CreateM2MOrderCptCode except that the catalog Id goes into ResultCptCodeId;
        /// Quantity again starts at 1 and a null input gives null.
        /// </summary>
        private static M2MTestRefLabResultBillingCptCodeDTO CreateM2MResultCptCode(CptCodeDTO codeDTO)
        {
            return codeDTO != null ?
                    new M2MTestRefLabResultBillingCptCodeDTO()
                    {
                        Id = codeDTO.Id,
                        Active = codeDTO.Active,
                        ResultCptCodeId = codeDTO.Id,
                        CptCodeCode = codeDTO.Code,
                        CptCodeName = codeDTO.Name,
                        Quantity = 1
                    }
                : null;
        }

        /// <summary>
        /// Same column layout as OrderM2MOrderCptCodes, wired to the result-row caption helpers.
        /// </summary>
        private static void OrderM2MResultCptCodes(GridBuilder<M2MTestRefLabResultBillingCptCodeDTO> builder)
        {
            builder.AddColumn(x => x.CptCodeCode, SortResultCptCodeByCode, null, null, null)
                   .AddColumn(x => x.CptCodeName, SortResultCptCodeByName, null, null, null)
                   .AddDisplayColumn(x => x.Quantity, null, null, null, null);
        }

        private static void SortResultCptCodeByCode(GridColumnBuilder2<M2MTestRefLabResultBillingCptCodeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(160893));
        }

        /// <summary>
        /// Uses resource 160931, the same caption as the order grid's name column.
        /// </summary>
        private static void SortResultCptCodeByName(GridColumnBuilder2<M2MTestRefLabResultBillingCptCodeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(160931));
        }
    }
}
