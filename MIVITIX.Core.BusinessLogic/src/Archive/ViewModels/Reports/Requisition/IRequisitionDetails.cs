/*
 * Flat, fully settable shape that carries patient, client, physician, specimen and test fields for
 * one requisition report row. It is marked Obsolete, so references raise compiler warnings. Every
 * member is a string, an int, a bool or a byte array, so lookups and formatting must be done
 * before the values are assigned.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.Requisition
{
    [Obsolete("This wont be used anymore.")]
    public interface IRequisitionDetails
    {
        string PatientSSN { get; set; }
        string OrderEntryAlert { get; set; }
        string RequisitionComments { get; set; }
        string PatientBed { get; set; }
        string PatientAddressShort { get; set; }
        string PatientCityStateZipCode { get; set; }
        string SpecimenTypeName { get; set; }
        string OrderingPhysicianName { get; set; }
        string frecuency { get; set; }
        /// <summary>
        /// The barcode and the signature are held as raw bytes rather than as images or paths.
        /// </summary>
        byte[] codebar { get; set; }
        byte[] ImageSignature { get; set; }
        string SignedBy { get; set; }
        string PayerName { get; set; }
        string InsuranceId { get; set; }
        string InstanceGroupId { get; set; }
        int LineComment { get; set; }

        int OrderId { get; set; }

        int ReportType { get; set; }
        string OrderCode { get; set; }

        string PatientFullName { get; set; }
        string PatientCode { get; set; }
        string PatientPhone { get; set; }
        string PatientFullAddress { get; set; }
        string PatientGender { get; set; }
        string PatientPrimaryPhysicianName { get; set; }

        /// <summary>
        /// Dates are held as plain text here, so any date formatting has to be applied before
        /// assignment.
        /// </summary>
        string CollectionDate { get; set; }

        string ClientCode { get; set; }
        string ClientName { get; set; }
        string ClientAddress { get; set; }
        string ClientPhone { get; set; }

        /// <summary>
        /// This second client block repeats the code, name, address and phone fields of the first
        /// one.
        /// </summary>
        string OtherClientCode { get; set; }
        string OtherClientName { get; set; }
        string OtherClientAddress { get; set; }
        string OtherClientPhone { get; set; }

        string RoomName { get; set; }

        string UnitName { get; set; }

        string TestShortName { get; set; }
        string TestCode { get; set; }
        int Level { get; set; }
        int TestId { get; set; }
        bool HideComments { get; set; }
        string Diagnoses { get; set; }
        string PatientDOBFormat { get; set; }

        string SpecimentRequerimentComment { get; set; }
    }
}
