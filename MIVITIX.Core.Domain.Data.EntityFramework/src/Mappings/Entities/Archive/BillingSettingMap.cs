using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="BillingSetting"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class BillingSettingMap : LISEntityMap<BillingSetting>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillingSettingMap"/>
        /// </summary>
        public BillingSettingMap()
        {
            // These properties are listed without extra configuration, so they take the default
            // column mapping for their types.
            this.Property(x => x.Fax);
            this.Property(x => x.Phone);
            this.Property(x => x.EmailAccount);
            this.Property(x => x.HL7BillingExportMode);
            this.Property(x => x.IncludeUrlOnlinePayments);
            this.Property(x => x.UrlOnlinePayments);
            this.Property(x => x.MaximumDXsAllowedPerInvoice);
        }
    }
}
