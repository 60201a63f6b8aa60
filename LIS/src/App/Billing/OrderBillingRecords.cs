namespace App.Billing
{
    // The rows OrderBillingUpdater reads from its order and requisition queries (one per order or
    // requisition, with the patient's names and the billing fields), in the order of their type
    // arguments.
    internal sealed class OrderRecord<TId, TCode, TBillingType, TLastName, TFirstName, TBirthDate, TClient, TRoom, TOrderDate, TCollectionDate, TActive, TStatus, TBillingStatus, TTests, TPatientId, TPhysicians>
    {
        public TId Id { get; set; }
        public TCode CodeValue { get; set; }
        public TBillingType BillingInfoType { get; set; }
        public TLastName PatientLastName { get; set; }
        public TFirstName PatientFirstName { get; set; }
        public TBirthDate BirthDate { get; set; }
        public TClient PatientClient { get; set; }
        public TRoom PatientRoom { get; set; }
        public TOrderDate OrderDate { get; set; }
        public TCollectionDate CollectionDate { get; set; }
        public TActive Active { get; set; }
        public TStatus Status { get; set; }
        public TBillingStatus BillingStatus { get; set; }
        public TTests Tests { get; set; }
        public TPatientId PatientId { get; set; }
        public TPhysicians Physicians { get; set; }
    }

    internal class OrderRecord3<TId, TCode, TBillingType, TLastName, TFirstName, TBirthDate, TClient, TRoom, TOrderDate, TCollectionDate, TActive, TStatus, TTests, TPatientId, TPhysicians>
    {
        public TId Id { get; set; }
        public TCode CodeValue { get; set; }
        public TBillingType BillingInfoType { get; set; }
        public TLastName PatientLastName { get; set; }
        public TFirstName PatientFirstName { get; set; }
        public TBirthDate BirthDate { get; set; }
        public TClient PatientClient { get; set; }
        public TRoom PatientRoom { get; set; }
        public TOrderDate OrderDate { get; set; }
        public TCollectionDate CollectionDate { get; set; }
        public TActive Active { get; set; }
        public TStatus Status { get; set; }
        public TTests Tests { get; set; }
        public TPatientId PatientId { get; set; }
        public TPhysicians Physicians { get; set; }
    }

    // A requisition row: the same fields, typed also by its billing informations (the last type argument).
    internal sealed class BillingProjection<TId, TCode, TBillingType, TLastName, TFirstName, TBirthDate, TClient, TRoom, TOrderDate, TCollectionDate, TActive, TStatus, TTests, TPatientId, TPhysicians, TBillingInformations>
        : OrderRecord3<TId, TCode, TBillingType, TLastName, TFirstName, TBirthDate, TClient, TRoom, TOrderDate, TCollectionDate, TActive, TStatus, TTests, TPatientId, TPhysicians>
    {
    }
}
