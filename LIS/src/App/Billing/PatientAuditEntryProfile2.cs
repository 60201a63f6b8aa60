using AutoMapper;
using LIS.Express.ViewModels.Audit.Patients;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    /// <summary>
    ///     Defines a profile for mapping between <see cref="PatientAuditEntryDTO" /> and <see cref="PatientAuditEntryDetails"/>.
    /// </summary>
    internal class PatientAuditEntryProfile2 : Profile
    {
        public PatientAuditEntryProfile2()
        {
            // No member rules are given, so every field relies on matching names; renaming a
            // property on either side silently leaves it unmapped.
            CreateMap<PatientAuditEntryDTO, PatientAuditEntryDetails>();
        }
    }
}
