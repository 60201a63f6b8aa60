/*
 * Lists every patient, active or not, as a PatientDto for the IDtoRepository contract. It uses a
 * PatientService obtained from the global service provider and disposes it after the read.
 * GetForeignIds returns the caller-assigned ListIds, or null if none was set.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class PatientRelation : IDtoRepository<PatientDto>
    {
        #region Constructors

        public PatientRelation() { }

        #endregion

        public IList<int> GetForeignIds() { return ListIds; }

        #region methos
        public IList<PatientDto> GetPrimaryAllElements()
        {
            using (var patienstService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                // Copies only Id, Active, Code, FirstName, LastName and BirthDate into each
                // PatientDto, with BirthDate mapped to DateOfBirth. The projection is materialized
                // here, inside the using block, before the service is disposed.
                var patiens = patienstService.GetAll().Select(p => new PatientDto() { Id = p.Id, Active = p.Active, Code = p.Code, FirstName = p.FirstName, LastName = p.LastName, DateOfBirth = p.BirthDate }).ToList();
                return patiens.ToList();
            }
        }

        #region GetForeignIds

        #endregion GetForeignIds

        #endregion methods

        #region Members

        #region Foreign Properties

        private int? _id;
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        private IList<int> _listIds;
        public IList<int> ListIds
        {
            get
            {
                return _listIds;
            }
            set
            {
                _listIds = value;
            }
        }

        #endregion Foreign Properties

        #endregion Members
    }
}
