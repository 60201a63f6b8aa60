namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    using global::System.Collections.Generic;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
    using MIVITIX.Core.Domain.Services.Billing.Charges;

    /// <summary>
    /// Service for the per diem-related message
    /// </summary>
    public class PerDiemService : global::System.IDisposable
    {
        /// <summary>
        /// The data access for per diem
        /// </summary>
        private readonly IDAOPerDiemCharge _dao;

        /// <summary>
        /// Initializes a new instance of the <see cref="PerDiemService" /> class.
        /// </summary>
        /// <param name="connectionString">The database connection string.</param>
        /// <param name="configuration">The database configuration.</param>
        public PerDiemService(string connectionString, SqlConfiguration configuration)
        {
            // The service owns this DAO and releases it in Dispose, so an instance must be
            // disposed after use.
            this._dao = new DAOPerDiemCharge(connectionString, configuration);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            this._dao.Dispose();
        }

        /// <summary>
        /// Adds the specific charges to per diem.
        /// </summary>
        /// <param name="charges">The charges to be added.</param>
        public void AddToPerDiem(IList<ChargeClientPatientDTO> charges)
        {
            // The list is handed to the DAO unchanged; validation and persistence of the per-diem
            // entries happen there.
            this._dao.AddToPerDiem(charges);
        }

        /// <summary>
        /// Deletes the charge from per diem.
        /// </summary>
        /// <param name="chargeDto">The charges to be deleted</param>
        /// <returns>The list of charges ids deleted</returns>
        public IList<int> DeleteChargePerDiem(IList<PatientPerDiemChargeDTO> chargeDto)
        {
            // The returned ids are those the DAO reports as removed, which may be fewer than the
            // charges passed in.
            return this._dao.DeleteChargePerDiem(chargeDto);
        }
    }
}
