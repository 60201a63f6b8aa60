namespace LIS.Express.Controls.ExpressOrderRequisitionDocuments.Enums
{
    /// <summary>
    /// Especifica que tipo de documentos muestra el control
    /// </summary>
    public enum ControlMode
    {
        /// <summary>
        /// NONE
        /// </summary>
        NONE = 0,

        /// <summary>
        /// ORDER
        /// </summary>
        ORDER = 1,

        /// <summary>
        /// REQUISITION
        /// </summary>
        REQUISITION = 2
    }

    /// <summary>
    /// Filters available for the documents
    /// </summary>
    public enum Filters
    {
        /// <summary>
        /// Order
        /// </summary>
        Order = 0,

        /// <summary>
        /// Requisition
        /// </summary>
        Requisition = 1,

        /// <summary>
        /// Patients
        /// </summary>
        Patients = 2
    }
}
