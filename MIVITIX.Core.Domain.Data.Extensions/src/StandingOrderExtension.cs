/*
 * Builds display strings and lookup ids for a standing order from its patient, room, bed,
 * schedule, recurrence, test, client and physician. Many methods return an empty string or "-"
 * when a part is missing, so the result can be shown directly. Each method reads only the order
 * passed in and shares no state with the others. Some methods read Patient and Client without a
 * null check, so they need those to be loaded.
 */
using System;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Helpers;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class StandingOrderExtension
    {
        public static string PatientFullName(this StandingOrder self)
        {
            return $"{self.PatientLastName}, {self.PatientFirstName}";
        }

        public static string PatientRoomAndBed(this StandingOrder self)
        {
            // Any missing piece gives "-" rather than a partial location. For example, room "204"
            // and bed "A" give "204-A".
            if (self.PatientRoom == null || self.PatientRoom.Name == null || self.PatientBed == null)
            {
                return "-";
            }
            else
            {
                return $"{self.PatientRoom.Name}-{self.PatientBed}";
            }
        }

        public static string UnitName(this StandingOrder self)
        {
            // Only the ids are checked. Room and Unit are then read directly, so this needs those
            // navigations loaded whenever the ids have values.
            if (!self.Patient.RoomId.HasValue || !self.Patient.Room.UnitId.HasValue)
            {
                return string.Empty;
            }

            return self.Patient.Room.Unit.Name;
        }

        public static int? UnitId(this StandingOrder self)
        {
            // Gives null when the patient has no room. Otherwise it gives the room's UnitId, which
            // may itself be null.
            return self.Patient.RoomId.HasValue ? self.Patient.Room.UnitId : default(int?);
        }

        public static string SchedulerStartDate(this StandingOrder self)
        {
            if (self.Schedule == null || !self.Schedule.StartDate.HasValue)
            {
                return string.Empty;
            }

            // ToShortDateString uses the current culture's short date pattern.
            return self.Schedule.StartDate.Value.ToShortDateString();
        }

        public static string SchedulerFrecuencyType(this StandingOrder self)
        {
            if (self.Schedule == null || self.Schedule.Recurrence == null)
            {
                return string.Empty;
            }

            return self.Schedule.Recurrence.GetRecurrenceTypeDescription();
        }

        public static string SchedulerDisplayFrecuency(this StandingOrder self)
        {
            if (self.Schedule == null || self.Schedule.Recurrence == null)
            {
                return string.Empty;
            }

            return self.Schedule.Recurrence.Description;
        }

        public static string SchedulerEndDate(this StandingOrder self)
        {
            // The end date is taken from the recurrence, while the start date comes from the
            // schedule itself.
            if (self.Schedule == null || self.Schedule.Recurrence == null || !self.Schedule.Recurrence.EndDate.HasValue)
            {
                return string.Empty;
            }

            return self.Schedule.Recurrence.EndDate.Value.ToShortDateString();
        }

        public static string SchedulerNext(this StandingOrder self)
        {
            if (self.Schedule == null || self.Schedule.Recurrence == null)
            {
                return string.Empty;
            }

            DateTime? dt = self.Schedule.Recurrence.NextDate();

            // A recurrence with no next occurrence yields an empty string rather than a date.
            return !dt.HasValue ? string.Empty : dt.Value.ToShortDateString();
        }

        public static string TestName(this StandingOrder self)
        {
            if (self.Test == null)
            {
                return string.Empty;
            }

            return self.Test.ShortName;
        }

        public static string ClientCode(this StandingOrder self)
        {
            // Only Patient is checked; Client is read directly.
            return self.Patient != null ? self.Patient.Client.Code : string.Empty;
        }

        public static int ClientId(this StandingOrder self)
        {
            // Unlike ClientCode and ClientName, this has no null guard, so it throws if Patient or
            // Client is missing.
            return self.Patient.Client.Id;
        }

        public static string ClientName(this StandingOrder self)
        {
            return self.Patient == null ? string.Empty : self.Patient.Client.Name;
        }

        public static DateTime? PatientDOB(this StandingOrder self)
        {
            return self.Patient.BirthDate;
        }

        public static string PatientCode(this StandingOrder self)
        {
            return self.Patient.Code;
        }

        public static string ClientAddress(this StandingOrder self)
        {
            // Produces "Address City, State Zip", for example "12 Main St Springfield, IL 62701".
            return self.Patient == null ? string.Empty : string.Format("{0} {1}, {2} {3}", self.Patient.Client.Address, self.Patient.Client.GetCityName(), self.Patient.Client.GetStateUSPCode(), self.Patient.Client.GetZipCodeName());
        }

        public static string PhysicianFullName(this StandingOrder self)
        {
            return self.Physician == null ? string.Empty : self.Physician.FullName();
        }

        public static string PatientUnitName(this StandingOrder self)
        {
            // Reads the order's own PatientRoom, not Patient.Room, so it can differ from UnitName.
            return self.PatientRoom == null || self.PatientRoom.Unit == null ? "" : self.PatientRoom.Unit.Name;
        }
    }
}
