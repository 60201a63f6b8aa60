namespace LIS.Express.Controls.ExpressOrderRequisitionHeader
{
    /// <summary>
    /// Especifica que seccion es la que muestra el header
    /// </summary>
    public enum HeaderType
    {
        /// <summary>
        /// Order
        /// </summary>
        Order,

        /// <summary>
        /// Requisition
        /// </summary>
        Requisition,

        /// <summary>
        /// Standing Order
        /// </summary>
        StandingOrder
    }
}
