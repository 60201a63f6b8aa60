/*
 * Builds one PatientInfoViewModel for reports from a standing order, an order, a requisition or a
 * bare patient record. There is no shared state: each overload makes a new view model per call, so
 * OrderReportBuilder can call Get(Order) once per order in a batch. The overloads fill different
 * subsets of fields, and fields an overload skips keep their defaults. Unit (and room, where read
 * from an entity) fall back to an empty string when missing, and birth dates are formatted with
 * ToShortDate.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.Extensions;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public static class PatientInfoManager
    {
        /// <summary>
        /// Standing orders carry no phone, address or room name here, so those fields keep their
        /// default values.
        /// </summary>
        public static PatientInfoViewModel Get(StandingOrder o)
        {
            // Besides phone, address and room name, Movil and Bed are also left unset for standing
            // orders.
            return new PatientInfoViewModel
            {
                Id = o.PatientId,
                FullName = o.PatientFullName(),
                BirtDate = o.PatientDOB().ToShortDate(),
                Code = o.PatientCode(),
                UnitName = o.PatientUnit?.Name ?? string.Empty,
                RoomAndBed = o.PatientRoomAndBed(),
                Gender = o.PatientGender,
            };
        }
        /// <summary>
        /// Only this overload masks the phone from the order. The requisition overload passes its
        /// phone through unmasked.
        /// </summary>
        public static PatientInfoViewModel Get(Order o)
        {
            // Movil reads o.Patient.Mobile directly, so Patient must be loaded; a null Patient
            // throws here rather than falling back as UnitName does. Bed is not set, so reports
            // only see it inside RoomAndBed.
            return new PatientInfoViewModel
            {
                Id = o.PatientId,
                FullName = o.PatientFullName(),
                BirtDate = o.PatientDOB().ToShortDate(),
                Code = o.PatientCode(),
                Phone = o.PatientPhone().MaskedPhoneOrFax(),
                Movil = o.Patient.Mobile.MaskedPhoneOrFax(),
                FullAddress = o.PatientFullAddress(),
                AddressLine1 = o.PatientAddressLine1(),
                AddressLine2 = o.PatientAddressLine2(),
                UnitName = o.PatientUnit?.Name ?? string.Empty,
                RoomName = o.RoomName(),
                RoomAndBed = o.PatientRoomAndBed(),
                Gender = o.PatientGender
            };
        }

        /// <summary>
        /// This is the only overload that sets Bed apart from RoomAndBed.
        /// </summary>
        public static PatientInfoViewModel Get(Requisition r)
        {
            // Unlike the order overload, AddressLine1 and AddressLine2 stay unset, so only
            // FullAddress carries the address. r.Patient must be loaded for Movil.
            return new PatientInfoViewModel
            {
                Id = r.PatientId,
                FullName = r.PatientFullName(),
                BirtDate = r.PatientDOB().ToShortDate(),
                Code = r.PatientCode(),
                Phone = r.PatientPhone(),
                Movil = r.Patient.Mobile.MaskedPhoneOrFax(),
                FullAddress = r.PatientFullAddress(),
                UnitName = r.PatientUnit?.Name ?? string.Empty,
                RoomName = r.PatientRoom?.Name ?? string.Empty,
                RoomAndBed = r.PatientRoomAndBed(),
                Bed = r.PatientBed,
                Gender = r.PatientGender
            };
        }

        /// <summary>
        /// Both FullAddress and AddressLine1 take the raw Address. AddressLine2 is built from city,
        /// state and zip.
        /// </summary>
        public static PatientInfoViewModel Get(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient p)
        {
            // Reads the patient's own fields instead of going through an order. Only Unit and Room
            // get empty-string fallbacks, and Bed stays unset.
            return new PatientInfoViewModel
            {
                Id = p.Id,
                FullName = p.FullName(),
                BirtDate = p.BirthDate.ToShortDate(),
                Code = p.Code,
                Phone = p.Phone.MaskedPhoneOrFax(),
                Movil = p.Mobile.MaskedPhoneOrFax(),
                FullAddress = p.Address,
                AddressLine1 = p.Address,
                AddressLine2 = p.City.GetAddressLine2(p.State, p.ZipCode, p.ZipCodeExtra),
                UnitName = p.Unit?.Name ?? string.Empty,
                RoomName = p.Room?.Name ?? string.Empty,
                Gender = p.Gender,
                RoomAndBed = p.RoomNameAndBed()
            };
        }
    }
}
