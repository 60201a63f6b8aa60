/*
 * Base business object for a Transaction entity. It gives default answers (empty strings, a zero
 * count) that type-specific subclasses override. It also derives bill-to names from the entity's
 * client, patient or bill-type links, and merges clients, patients and payers into the entity's
 * collections. TransactionFactory chooses the subclass, and the Add methods change only the
 * wrapped entity's collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class TransactionBusinessObject : ITransaction
    {
        private readonly Transaction _transaction;

        public TransactionBusinessObject(Transaction transaction)
        {
            _transaction = transaction;
        }

        /// <summary>
        /// It is never assigned here, so it reads 0 unless a subclass overrides it.
        /// </summary>
        public virtual decimal Amount { get; }

        public virtual string BillingStatusBase
        {
            get { return ""; }
        }

        public virtual string PatientName
        {
            get { return ""; }
        }

        /// <summary>
        /// A client ID wins over a patient ID, which wins over a bill type. Only the bill-type case
        /// reads Payer, giving an empty string when Payer is null. With none of the three IDs set,
        /// the result is empty.
        /// </summary>
        public virtual string PayerName
        {
            get
            {
                if (this._transaction.ClientId.HasValue)
                {
                    return "CLIENT";
                }

                if (this._transaction.PatientId.HasValue)
                {
                    return "PATIENT";
                }

                if (this._transaction.BillTypeId.HasValue)
                {
                    if (this._transaction.Payer == null)
                    {
                        return "";
                    }
                    return this._transaction.Payer.Name;
                }

                return "";
            }
        }

        public virtual int GetInnerDetailsCount()
        {
            return 0;
        }

        public virtual string GetDetails()
        {
            return "";
        }

        public virtual string GetAdjustmentCodes()
        {
            return "";
        }

        public virtual string GetAdjustmentCodesDetails()
        {
            return "";
        }

        public virtual string GetRemarkCodes()
        {
            return "";
        }

        public virtual string GetRemarkCodesDetails()
        {
            return "";
        }

        /// <summary>
        /// Uses the same precedence as PayerName but reads Client, Patient or BillType directly.
        /// The navigation that matches the set ID must therefore be loaded.
        /// </summary>
        public string BillToFormatter()
        {
            if (this._transaction.ClientId != null)
            {
                return _transaction.Client.Name;
            }

            if (this._transaction.PatientId != null)
            {
                return _transaction.Patient.FullName();
            }


            if (this._transaction.BillTypeId != null)
            {
                return _transaction.BillType.Name;
            }

            return string.Empty;
        }

        public virtual string GetVirtualBalanceText()
        {
            return "";
        }


        public virtual string GetTransactionDetailsText(int count)
        {
            return $"For {count} {"Invoice".Pluralize(count)}";
        }

        /// <summary>
        /// Both steps are virtual, so a subclass changes the result by overriding either one. With
        /// neither overridden, the count is 0.
        /// </summary>
        public string GetDetailsFormatter()
        {
            var invoicesCount = this.GetInnerDetailsCount();
            return this.GetTransactionDetailsText(invoicesCount);
        }

        /// <summary>
        /// With no collection yet, the incoming clients become the collection as they are.
        /// Otherwise only clients whose Id was absent before the call are appended. Because the ID
        /// snapshot is taken once, duplicates within the incoming sequence are all added.
        /// </summary>
        public void AddClients(IEnumerable<Client> clients)
        {
            if (this._transaction.Clients == null)
            {
                this._transaction.Clients = clients.ToList();
                return;
            }

            var clientIds = this._transaction.Clients.Select(t => t.Id).ToArray();

            foreach (var client in clients.Where(client => !clientIds.Contains(client.Id)))
            {
                this._transaction.Clients.Add(client);
            }
        }

        /// <summary>
        /// A null patient is ignored; otherwise it is merged as a batch of one.
        /// </summary>
        public void AddPatient(Patient patient)
        {
            if (patient == null) return;
            AddPatients(new[] { patient });
        }

        public void AddPatients(IEnumerable<Patient> patients)
        {
            if (this._transaction.Patients == null)
            {
                this._transaction.Patients = patients.ToList();
                return;
            }

            var patientIds = this._transaction.Patients.Select(t => t.Id).ToArray();

            foreach (var patient in patients.Where(patient => !patientIds.Contains(patient.Id)))
            {
                this._transaction.Patients.Add(patient);
            }
        }

        public void AddPayer(Payer payer)
        {
            if (payer == null) return;
            AddPayers(new[] { payer });
        }

        public void AddPayers(IEnumerable<Payer> payers)
        {
            if (this._transaction.Payers == null)
            {
                this._transaction.Payers = payers.ToList();
                return;
            }

            var payerIds = this._transaction.Payers.Select(t => t.Id).ToArray();

            foreach (var patient in payers.Where(patient => !payerIds.Contains(patient.Id)))
            {
                this._transaction.Payers.Add(patient);
            }
        }
    }
}
