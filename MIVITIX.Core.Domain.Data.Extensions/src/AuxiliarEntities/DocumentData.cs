/*
 * Holds a list of patients and a list of clients together. Each constructor puts a new empty list
 * in any slot it is not given, so both properties start non-null unless a null argument is passed.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities
{
    public class DocumentData
    {
        public DocumentData() {
            Patients = new List<Patient>();
            Clients = new List<Client>();
        }

        /// <summary>
        /// The caller's list is stored by reference, so later changes to it show through Patients.
        /// </summary>
        public DocumentData(IList<Patient> patients) {
            Patients = patients;
            Clients = new List<Client>();
        }

        public DocumentData(IList<Client> clients) {
            Patients = new List<Patient>();
            Clients = clients;
        }

        public DocumentData(IList<Patient> patients, IList<Client> clients) {
            Patients = patients;
            Clients = clients;
        }

        public IList<Patient> Patients { get; set; }
        public IList<Client> Clients { get; set; }
    }
}
