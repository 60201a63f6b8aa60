/*
 * Builds a report's laboratory header from an order and a reference laboratory, copying lab
 * details and composing a combined reference code.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab;

namespace MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult
{
    public static class LaboratoryInfoManager
    {
        public static LaboratoryInfoViewModel Get(Order o, MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs.ReferenceLaboratory lab)
        {
            // Falls back to an empty string when there is no export configuration or no AccountId,
            // so CodeRefLab then starts with a bare hyphen.
            var accountNumber = lab.ExportConfiguration == null || string.IsNullOrEmpty(lab.ExportConfiguration.AccountId) ? string.Empty : lab.ExportConfiguration.AccountId;

            return new LaboratoryInfoViewModel
            {
                LabAccountNumber = accountNumber,
                Id = lab.Id,
                LaboratoryName = lab.Name,
                Code = o.CodeValue,
                Logo = lab.LogoContent,
                ImageSignature = null,
                SignedBy = "",
                LabAddress = AddressHelper.GetFormattedAddress(lab.Address, lab.City, lab.State, lab.ZipCode, lab.ZipCodeExtra),
                LabPhone = StringHelpers.MaskedPhoneOrFax(lab.Phone),
                LabFax = StringHelpers.MaskedPhoneOrFax(lab.Fax),
                CodeRefLab = $"{accountNumber}-{o.CodeValue}{o.PatientLastName[0]}{o.PatientFirstName[0]}"
            };
        }
    }
}
