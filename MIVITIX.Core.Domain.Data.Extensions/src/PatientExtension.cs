/*
 * Derives display values from a Patient: a years/months/days age from BirthDate and the local
 * clock, null-safe names of related lookups, and address strings built from those names. The
 * address formatters call the single-value helpers in the same class, so they inherit the
 * empty-string fallback for missing city, state or zip. The client helpers project across the
 * patient's Orders and are lazy, so the Orders collection is read when the result is enumerated.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class PatientExtension
    {
        /// <summary>
        /// Returns null when BirthDate is unset. Otherwise it splits the time since birth into
        /// whole years, then whole months since the last monthly anniversary, then leftover days.
        /// </summary>
        public static Age Age(this Patient patient)
        {
            if (!patient.BirthDate.HasValue)
                return null;

            // Only the date part of BirthDate is used. "today" keeps its time of day, but only
            // Year, Month and Day are read from it.
            var birthDate = patient.BirthDate.Value.Date;
            var today = DateTime.Now;
            // Despite its name, this holds the month before today's month, with January wrapping
            // to 12. It is used to borrow that month's length when today's day is earlier than the
            // birth day.
            var birthMonth = today.Month == 1 ? 12 : today.Month - 1;
            int years;
            int months;
            int days;

            // True when this year's birthday has already arrived, counting the birthday itself as
            // passed.
            var isBirthdayPassed = today.Month > birthDate.Month || (today.Month == birthDate.Month && today.Day >= birthDate.Day);

            if (isBirthdayPassed)
            {
                years = today.Year - birthDate.Year;
                if (today.Day >= birthDate.Day)
                {
                    months = today.Month - birthDate.Month;
                    days = today.Day - birthDate.Day;
                }
                else
                {
                    months = today.Month - birthDate.Month - 1;
                    // Example: born March 20 and today is May 10. Then years is the year
                    // difference, months is 5-3-1=1, and days is (30 April days − 20) + 10 = 20.
                    // Max clamps a birth day beyond the previous month's length. For instance,
                    // born January 31 and today is March 5 in a 28-day-February year gives 0 + 5
                    // days.
                    days = Math.Max(DateTime.DaysInMonth(today.Year, birthMonth) - birthDate.Day, 0) + today.Day;
                }
            }
            else
            {
                // The birthday is still ahead, so one fewer full year has elapsed. The months then
                // run from the birth month to December and continue into this year.
                years = today.Year - birthDate.Year - 1;
                var monthsBetweenBirthday = 12 - birthDate.Month;
                if (today.Day >= birthDate.Day)
                {
                    // Example: born October 5 and today is March 7. That gives (12-10)+3 = 5
                    // months and 2 days.
                    months = monthsBetweenBirthday + today.Month;
                    days = today.Day - birthDate.Day;
                }
                else
                {
                    months = monthsBetweenBirthday + today.Month - 1;
                    // The length of the previous month is taken from year today.Year - 1.
                    days = Math.Max(DateTime.DaysInMonth(today.Year - 1, birthMonth) - birthDate.Day, 0) + today.Day;
                }
            }


            return new Age()
            {
                Years = years,
                Months = months,
                Days = days
            };
        }

        public static string CityName(this Patient patient)
        {
            if (patient.City == null)
                return string.Empty;
            return patient.City.Name;
        }

        public static string StateName(this Patient patient)
        {
            if (patient.State == null)
                return string.Empty;
            return patient.State.Name;
        }

        public static string StateCode(this Patient patient)
        {
            if (patient.State == null)
                return string.Empty;
            return patient.State.USPCode;
        }

        public static string CountryName(this Patient patient)
        {
            if (patient.Country == null)
                return string.Empty;
            return patient.Country.Name;
        }

        public static string ZipCodeReal(this Patient patient)
        {
            if (patient.ZipCode == null)
                return string.Empty;
            return patient.ZipCode.Code;
        }

        public static string ClientName(this Patient patient)
        {
            return patient.Client.Name;
        }

        public static string RoomName(this Patient patient)
        {
            if (patient.Room == null)
                return string.Empty;
            return patient.Room.Name;
        }
        public static string RoomNameAndBed(this Patient patient)
        {
            if (patient.Room == null)
                return string.Empty;
            return patient.Room.Name + "-" + patient.Bed;
        }

        public static string UnitName(this Patient patient)
        {
            if (patient.Room == null)
                return string.Empty;
            return patient.Room.Unit.Name;
        }

        public static int? UnitId(this Patient patient)
        {
            // Returns null, rather than throwing, when the patient has no Room.
            return patient.Room?.UnitId;
        }

        public static string LanguageName(this Patient patient)
        {
            if (patient.Language == null)
                return string.Empty;
            return patient.Language.Name;
        }

        public static string PrimaryPhysicianName(this Patient patient)
        {
            if (patient.PrimaryPhysician == null)
                return string.Empty;
            return patient.PrimaryPhysician.FullName();
        }

        public static string CitizenOfName(this Patient patient)
        {
            if (patient.CitizenOf == null)
                return string.Empty;
            return patient.CitizenOf.Name;
        }

        public static string PatientFullAddress(this Patient patient)
        {
            // Example: "1 Main St Austin, Texas 78701". An empty city drops the city and its
            // comma, but the surrounding spaces remain, leaving a double space.
            return $"{patient.Address} {(string.IsNullOrEmpty(patient.CityName()) ? string.Empty : patient.CityName() + ",")} {patient.StateName()} {patient.ZipCodeReal()}";
        }

        public static string CityStateZipCode(this Patient patient)
        {
            // Uses the state's USPCode, not its name, with the comma always present. For example
            // "Austin,TX 78701", or ",TX 78701" when there is no city.
            return $"{patient.CityName()},{patient.StateCode()} {patient.ZipCodeReal()}";
        }

        public static IEnumerable<int> GetAssociatedClientIds(this Patient patient)
        {
            // Deferred query over Orders that yields each PatientClientId once, in first-seen
            // order.
            return patient.Orders.Select(t => t.PatientClientId).Distinct();
        }

        public static IEnumerable<Client> GetAssociatedClients(this Patient patient)
        {
            // Distinct compares Client objects with their default equality comparer.
            return patient.Orders.Select(t => t.PatientClient).Distinct();
        }

        public static string FullName(this Patient patient)
        {
            return patient.LastName + ", " + patient.FirstName;
        }
    }
}
