/*
 * Turns the active medications from the globally configured provider's MedicationService into
 * medication view models and exposes them through the repository interface. Each call to
 * GetPrimaryAllElements resolves the service again and builds a new list. GetForeignIds just
 * returns ListIds.
 */
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class ActiveMedicationLoader : IDtoRepository<SubTabAdditionalOptionsMedicationVM>
    {
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }

        public IList<SubTabAdditionalOptionsMedicationVM> GetPrimaryAllElements()
        {
            // ConfirmatoryTestsIds is copied into its own list, and Patients takes the patients'
            // ids in string form.
            return GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<MedicationService>()
                .GetActives()
                .Select(x => new SubTabAdditionalOptionsMedicationVM()
                {
                    Id = x.Id,
                    Active = x.Active,
                    Code = x.Code,
                    Name = x.Name,
                    ConfirmatoryTestsIds = x.ConfirmatoryTestsIds.ToList(),
                    Patients = x.PatientsIdsString,
                }).ToList();
        }

        public IList<int> GetForeignIds()
        {
            // Returns the same list the caller assigned, or null if ListIds was never set.
            return ListIds;
        }
    }
}
