/*
 * Exposes transaction behaviour as extension methods on the Transaction entity. Each method asks
 * TransactionFactory for the business object that matches the transaction's TransactionType and
 * forwards the call to it. This class keeps no wrapper between calls, so each call starts from the
 * entity again. Anything a business object changes must therefore be written onto the entity
 * itself to last.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive
{
    //DO NOT add backing fields to Entity objects, it will kill EF!!!!!!!!!
    [Obsolete("This wont be used anymore.")]
    public static class TransactionBusinessManager
    {
        /// <summary>
        /// Amount comes from the type-specific business object, not from a stored field. The base
        /// object never assigns it, so only an overriding subclass gives a non-zero value.
        /// </summary>
        public static decimal Amount(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).Amount;
        }

        public static string GetVirtualBalanceText(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).GetVirtualBalanceText();
        }

        public static string BillingStatusBase(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).BillingStatusBase;
        }

        public static string PatientName(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).PatientName;
        }

        /// <summary>
        /// The precedence is client, then patient, then the bill type's payer. It is defined in
        /// TransactionBusinessObject.PayerName unless a subclass overrides it.
        /// </summary>
        public static string PayerName(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).PayerName;
        }

        public static int GetInnerDetailsCount(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).GetInnerDetailsCount();
        }

        public static string GetDetails(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).GetDetails();
        }

        public static string GetAdjustmentCodes(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).GetAdjustmentCodes();
        }

        public static string GetAdjustmentCodesDetails(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).GetAdjustmentCodesDetails();
        }

        public static string GetRemarkCodes(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).GetRemarkCodes();
        }

        public static string GetRemarkCodesDetails(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).GetRemarkCodesDetails();
        }

        public static string BillToFormatter(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).BillToFormatter();
        }

        public static string GetTransactionDetailsText(this Transaction self, int count)
        {
            return TransactionFactory.GetTransactionType(self).GetTransactionDetailsText(count);
        }

        /// <summary>
        /// Combines the type's inner-details count with its details text. With the base
        /// implementation this is an invoice-count phrase.
        /// </summary>
        public static string GetDetailsFormatter(this Transaction self)
        {
            return TransactionFactory.GetTransactionType(self).GetDetailsFormatter();
        }

        /// <summary>
        /// The Add methods merge items into the entity's collections and skip any whose Id is
        /// already present.
        /// </summary>
        public static void AddClients(this Transaction self, IEnumerable<Client> clients)
        {
            TransactionFactory.GetTransactionType(self).AddClients(clients);
        }

        public static void AddPatient(this Transaction self, Patient patient)
        {
            TransactionFactory.GetTransactionType(self).AddPatient(patient);
        }

        public static void AddPatients(this Transaction self, IEnumerable<Patient> patients)
        {
            TransactionFactory.GetTransactionType(self).AddPatients(patients);
        }


        public static void AddPayer(this Transaction self, Payer payer)
        {
            TransactionFactory.GetTransactionType(self).AddPayer(payer);
        }

        public static void AddPayers(this Transaction self, IEnumerable<Payer> payers)
        {
            TransactionFactory.GetTransactionType(self).AddPayers(payers);
        }

        /// <summary>
        /// Only credits can revert a use; every other TransactionType returns without doing
        /// anything. The CreditBusinessObject is built directly, which is the same type the factory
        /// returns for credits.
        /// </summary>
        public static void RevertUse(this Transaction self, decimal amount)
        {
            if (self.TransactionType != TransactionType.Credit)
            {
                return;
            }
            var credit = self as Credit;
            var businessObject = new CreditBusinessObject(credit);
            businessObject.RevertUse(amount);
        }
    }
}
