/*
 * Reads the active diagnoses from the billing diagnosis service and copies each one into a
 * DiagnosisVM, flattening its patients into one string. GetForeignIds returns ListIds unchanged,
 * as set by the caller.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class DiagnosisMapper : IDtoRepository<DiagnosisVM>
    {
        #region Public Properties
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }
        #endregion

        public IList<DiagnosisVM> GetPrimaryAllElements()
        {
            var query = GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<DiagnosisService>().GetActives();
            var products = new List<DiagnosisVM>();
            foreach (var item in query)
            {
                products.Add(new DiagnosisVM
                {
                    Id = item.Id,
                    Active = item.Active,
                    Code = item.Code,
                    Name = item.Name,
                    Patients = string.Join(",", item.Patients)
                });
            }
            return products;
        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }
    }
}
