namespace LIS.Express.Controls.Clients.ExpressContactInfo
{
    /// <summary>
    /// Kind of contact
    /// </summary>
    public enum ContactType
    {
        /// <summary>
        /// None is 0, the value of an unset field.
        /// </summary>
        None = 0,
        Contact = 1,
        Physician = 2
    }
}
