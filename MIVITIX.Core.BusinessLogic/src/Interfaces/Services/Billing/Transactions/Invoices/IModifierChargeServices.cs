using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices
{
    /// <summary>
    /// Represents the interface to be implemented by the ModifierCharge services.
    /// </summary>
    /// <seealso cref="T:System.IDisposable" />
    public interface IModifierChargeServices : IDisposable
    {
        /// <summary>
        /// Updates the modifier charges. Mostly used for patients care.
        /// </summary>
        /// <param name="chargesDtos">The charges data transfer objects.</param>
        void UpdateModifierCharges(IEnumerable<ChargeClientPatientDTO> chargesDtos);

        /// <summary>
        /// Updates the insurance modifier charges. Mostly used for insurances invoices.
        /// </summary>
        /// <param name="chargesDtos">The charges data transfer objects.</param>
        void UpdateInsuranceModifierCharges(IEnumerable<ChargeInsuranceDTO> chargesDtos);
    }
}
