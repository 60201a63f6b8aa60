namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    /// <summary>
    /// This interface is to be implemented by clases to project attributes of a Requisition (Order).
    /// It comes from the relationship WITH-PATIENTS and the relationship WITH-INPATIENTS.
    /// </summary>
    public interface IRequisitionDetails
    {
        /// <summary>
        /// Gets or sets the PatientSSN
        /// </summary>
        /// <value>
        /// The StringValue
        /// </value>
        string PatientSSN { get; set; }

        /// <summary>
        /// Gets or sets the OrderEntryAlert
        /// </summary>
        /// <value>
        /// The StringValue
        /// </value>
        string OrderEntryAlert { get; set; }

        /// <summary>
        /// Gets or sets Requisition Comentario
        /// </summary>
        /// <value>
        /// The string
        /// </value>
        string RequisitionComments { get; set; }

        /// <summary>
        /// Gets or sets the Main inpatient bed.
        /// </summary>
        /// <value>
        /// The string
        /// </value>
        string PatientBed { get; set; }

        /// <summary>
        /// Gets or sets the patient address short.
        /// </summary>
        /// <value>
        /// The patient address short.
        /// </value>
        string PatientAddressShort { get; set; }

        /// <summary>
        /// Gets or sets the patient city state zip code.
        /// </summary>
        /// <value>
        /// The patient city state zip code.
        /// </value>
        string PatientCityStateZipCode { get; set; }

        /// <summary>
        /// Gets or sets the StringValue
        /// </summary>
        /// <value>
        /// The StringValue
        /// </value>
        string SpecimenTypeName { get; set; }

        /// <summary>
        /// Gets or sets Ordering Physician Name
        /// The name of the ordering physician.
        /// </summary>
        string OrderingPhysicianName { get; set; }

        /// <summary>
        /// Gets or sets the frecuency.
        /// </summary>
        /// <value>
        /// The frecuency.
        /// </value>
        string frecuency { get; set; }

        /// <summary>
        /// Gets or sets the codebar.
        /// </summary>
        /// <value>
        /// The codebar.
        /// </value>
        byte[] codebar { get; set; }

        /// <summary>
        /// Gets or sets the image signature.
        /// </summary>
        /// <value>
        /// The image signature.
        /// </value>
        byte[] ImageSignature { get; set; }

        /// <summary>
        /// Gets or sets the signed by.
        /// </summary>
        /// <value>
        /// The signed by.
        /// </value>
        string SignedBy { get; set; }

        /// <summary>
        /// Gets or sets the StringValue
        /// </summary>
        /// <value>
        /// The StringValue
        /// </value>
        string PayerName { get; set; }

        /// <summary>
        /// Gets or sets the Insurance identifier.
        /// </summary>
        /// <value>
        /// The Insurance identifier.
        /// </value>
        string InsuranceId { get; set; }

        /// <summary>
        /// Gets or sets the instance group identifier.
        /// </summary>
        /// <value>
        /// The instance group identifier.
        /// </value>
        string InstanceGroupId { get; set; }

        /// <summary>
        /// Gets or sets the line comment.
        /// </summary>
        /// <value>
        /// The line comment.
        /// </value>
        int LineComment { get; set; }

        /// <summary>
        /// Gets or sets the order identifier.
        /// </summary>
        /// <value>
        /// The order identifier.
        /// </value>
        int OrderId { get; set; }

        /// <summary>
        /// Gets or sets the type of the report.
        /// </summary>
        /// <value>
        /// The type of the report.
        /// </value>
        int ReportType { get; set; }

        /// <summary>
        /// Gets or sets the order code.
        /// </summary>
        /// <value>
        /// The order code.
        /// </value>
        string OrderCode { get; set; }

        /// <summary>
        /// Gets or sets the LastName + ", " + FirstName
        /// </summary>
        /// <value>
        /// The LastName + ", " + FirstName
        /// </value>
        string PatientFullName { get; set; }

        /// <summary>
        /// Gets or sets the patient code.
        /// </summary>
        /// <value>
        /// The patient code.
        /// </value>
        string PatientCode { get; set; }

        /// <summary>
        /// Gets or sets the PatientPhoneNr.
        /// </summary>
        /// <value>
        /// The PatientPhoneNr.
        /// </value>
        string PatientPhone { get; set; }

        /// <summary>
        /// Gets or sets the patient full address.
        /// </summary>
        /// <value>
        /// The patient full address.
        /// </value>
        string PatientFullAddress { get; set; }

        /// <summary>
        /// Gets or sets the patient gender.
        /// </summary>
        /// <value>
        /// The patient gender.
        /// </value>
        string PatientGender { get; set; }

        /// <summary>
        /// Gets or sets the patient primary physician.
        /// </summary>
        /// <value>
        /// The patient primary physician.
        /// </value>
        string PatientPrimaryPhysicianName { get; set; }

        /// <summary>
        /// Gets or sets the CollectionDateTime.
        /// </summary>
        /// <value>
        /// The CollectionDateTime.
        /// </value>
        string CollectionDate { get; set; }

        /// <summary>
        /// Gets or sets the client code.
        /// </summary>
        /// <value>
        /// The client code.
        /// </value>
        string ClientCode { get; set; }

        /// <summary>
        /// Gets or sets the client name.
        /// </summary>
        /// <value>
        /// The client name.
        /// </value>
        string ClientName { get; set; }

        /// <summary>
        /// Gets or sets the client address.
        /// </summary>
        /// <value>
        /// The client address.
        /// </value>
        string ClientAddress { get; set; }

        /// <summary>
        /// Gets or sets the client phone.
        /// </summary>
        /// <value>
        /// The client phone.
        /// </value>
        string ClientPhone { get; set; }

        /// <summary>
        /// Gets or sets the other client code.
        /// </summary>
        /// <value>
        /// The other client code.
        /// </value>
        string OtherClientCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the other client.
        /// </summary>
        /// <value>
        /// The name of the other client.
        /// </value>
        string OtherClientName { get; set; }

        /// <summary>
        /// Gets or sets the other client address.
        /// </summary>
        /// <value>
        /// The other client address.
        /// </value>
        string OtherClientAddress { get; set; }

        /// <summary>
        /// Gets or sets the other client phone.
        /// </summary>
        /// <value>
        /// The other client phone.
        /// </value>
        string OtherClientPhone { get; set; }

        /// <summary>
        /// Gets or sets the name of the room.
        /// </summary>
        /// <value>
        /// The name of the room.
        /// </value>
        string RoomName { get; set; }

        /// <summary>
        /// Gets or sets the name of the unit.
        /// </summary>
        /// <value>
        /// The name of the unit.
        /// </value>
        string UnitName { get; set; }

        /// <summary>
        /// Gets or sets the test short name.
        /// </summary>
        /// <value>
        /// The test short name.
        /// </value>
        string TestShortName { get; set; }

        /// <summary>
        /// Gets or sets the test code.
        /// </summary>
        /// <value>
        /// The test code.
        /// </value>
        string TestCode { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>
        /// The level.
        /// </value>
        int Level { get; set; }

        /// <summary>
        /// Gets or sets the test identifier.
        /// </summary>
        /// <value>
        /// The test identifier.
        /// </value>
        int TestId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [hide comments].
        /// </summary>
        /// <value>
        /// <c>true</c> if [hide comments]; otherwise, <c>false</c>.
        /// </value>
        bool HideComments { get; set; }

        /// <summary>
        /// Gets or sets the diagnoses.
        /// </summary>
        /// <value>
        /// The diagnoses.
        /// </value>
        string Diagnoses { get; set; }

        /// <summary>
        /// Gets or sets the patient dob format.
        /// </summary>
        /// <value>
        /// The patient dob format.
        /// </value>
        string PatientDOBFormat { get; set; }

        /// <summary>
        /// Gets or sets Speciment Requeriment Comment
        /// Error interpretive from the specimen attribute.
        /// </summary>
        /// <value>
        /// The StringValue.
        /// </value>
        string SpecimentRequerimentComment { get; set; }
    }
}
