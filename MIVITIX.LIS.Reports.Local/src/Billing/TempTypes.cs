/*
 * Holds two property-only report shapes, one for requisitions and one for orders, with matching
 * client, patient, date and status fields. They differ in the test list element type and the
 * status enum, and only RequisitionReport has RequisitionComments. Neither class has logic,
 * constructors or initializers, so callers fill every property and reference properties start
 * null.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Billing
{
    /// <summary>
    /// Declared without an access modifier, so both classes are internal to this assembly.
    /// </summary>
    class RequisitionReport
    {

        public int Id { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string ClientAddress { get; set; }

        public DateTime? CollectionDate { get; set; }

        public DateTime OrderDate { get; set; }

        public string CodeValue { get; set; }

        public string PatientFullName { get; set; }

        public string PatientCode { get; set; }

        public DateTime? PatientDOB { get; set; }

        public string PatientRoomAndBed { get; set; }


        public string UnitName { get; set; }

        /// <summary>
        /// Not initialized, so read Tests only after a caller has assigned a list.
        /// </summary>
        public List<RequisitionTest> Tests { get; set; }

        public string RootTestsDisplay { get; set; }

        public string ReportComment { get; set; }
        public RequisitionStatus Status { get; set; }
        public string CancellationReason { get; set; }

        /// <summary>
        /// Stored apart from Status, and nothing here keeps the two consistent.
        /// </summary>
        public string StatusValue { get; set; }

        public string RequisitionComments { get; set; }
    }




    class OrderReport
    {
        public int Id { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string ClientAddress { get; set; }

        /// <summary>
        /// Nullable, unlike OrderDate, which holds DateTime.MinValue when left unset.
        /// </summary>
        public DateTime? CollectionDate { get; set; }

        public DateTime OrderDate { get; set; }

        public string CodeValue { get; set; }

        public string PatientFullName { get; set; }

        public string PatientCode { get; set; }

        public DateTime? PatientDOB { get; set; }

        public string PatientRoomAndBed { get; set; }


        public string UnitName { get; set; }

        public List<M2MOrderTest> Tests { get; set; }

        public string RootTestsDisplay { get; set; }

        public string ReportComment { get; set; }
        public OrderStatus Status { get; set; }
        public string CancellationReason { get; set; }

        public string StatusValue { get; set; }



    }
}
