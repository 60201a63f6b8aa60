namespace LIS.Express.Controls.Order.TabPatientHistoryTabs.Enum
{
    /// <summary>
    /// Especifica el estado a filtrar
    /// </summary>
    public enum FilterRequisitionStatusEnum
    {
        /// <summary>
        /// Pending
        /// </summary>
        Pending = 1,

        /// <summary>
        /// Done
        /// </summary>
        Done = 4,

        /// <summary>
        /// Sum of 1, 2 and 4 gives 7; 2 has no named member here, so a value of 7 also covers that
        /// unnamed state.
        /// </summary>
        All = 1 + 2 + 4
    }

    /// <summary>
    /// Especifica el estado a filtrar
    /// </summary>
    public enum FilterStandingOrderStatusEnum
    {
        /// <summary>
        /// Active
        /// </summary>
        Active = 1,
      
        /// <summary>
        /// Expired
        /// </summary>
        Expired = 2,

        /// <summary>
        /// Canceled
        /// </summary>
        Canceled = 3,

        /// <summary>
        /// Canceled is 3, not a bit of its own, so these values are not combined as flags; All is
        /// just the next distinct number.
        /// </summary>
        All = 4
    }
}
