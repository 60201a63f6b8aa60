/*
 * Maps orders, requisitions, clients and standing orders to ClientInfoViewModel for report
 * headers. Every overload formats phone and fax through MaskedPhoneOrFax. The overloads are static
 * and share no state.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using EnumHelper = MIVITIX.Core.BusinessLogic.Utils.EnumHelper;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public static class ClientInfoManager
    {
        /// <summary>
        /// Client fields come from order extensions. FacilityType reads o.PatientClient.Type
        /// directly, so PatientClient must be set.
        /// </summary>
        public static ClientInfoViewModel Get(Order o)
        {
            return new ClientInfoViewModel
            {
                Id = o.PatientClientId, Code = o.ClientCode(), Name = o.ClientName(), Address = o.ClientAddress(),
                Phone = o.ClientPhone().MaskedPhoneOrFax(), Fax = o.ClientFax().MaskedPhoneOrFax(),
                FacilityType =
                    EnumHelper.ValueToString(o.PatientClient.Type, true)
            };
        }

        /// <summary>
        /// Fax is taken from the patient rather than the client, and is empty when no patient is
        /// attached. PatientClient must be set for FacilityType.
        /// </summary>
        public static ClientInfoViewModel Get(Requisition r)
        {
            return new ClientInfoViewModel
            {
                Id = r.PatientClientId, Code = r.ClientCode(), Name = r.ClientName(), Address = r.ClientAddress(),
                Phone = r.ClientPhone().MaskedPhoneOrFax(), Fax = r.Patient != null ? r.Patient.Fax.MaskedPhoneOrFax() : string.Empty,
                FacilityType = EnumHelper.ValueToString(r.PatientClient.Type, true)
            };
        }

        /// <summary>
        /// The only overload that fills AddressLine1 and AddressLine2; AddressLine2 is built from
        /// the zip code and its extra part. FacilityType is left unset.
        /// </summary>
        public static ClientInfoViewModel Get(Client c)
        {
            return new ClientInfoViewModel
            {
                Id = c.Id, Code = c.Code, Name = c.Name, Address = c.Address,AddressLine1=c.Address,AddressLine2=ReportExtension.GetAddressLine2(c.ZipCode,c.ZipCodeExtra),
                Phone = c.Phone.MaskedPhoneOrFax(),
                Fax = c.Fax.MaskedPhoneOrFax()
            };
        }

        /// <summary>
        /// Phone and fax are read through o.Patient.Client, so both must be non-null. FacilityType
        /// is left unset.
        /// </summary>
        public static ClientInfoViewModel Get(StandingOrder o)
        {
            return new ClientInfoViewModel
            {
                Id = o.PatientClientId, Code = o.ClientCode(), Name = o.ClientName(), Address = o.ClientAddress(),
                Phone = o.Patient.Client.Phone.MaskedPhoneOrFax(), Fax = o.Patient.Client.Fax.MaskedPhoneOrFax()
            };
        }
    }
}
