namespace MIVITIX.LIS.Messaging.Commands
{
    using System;

    /// <summary>
    /// Order id and date are held in readonly fields and exposed through get-only properties, so
    /// they cannot change after construction.
    /// </summary>
    public class ExecuteAdditionalCopy : Command
    {
        private readonly int _orderId;

        private readonly DateTime _dateTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecuteAdditionalCopy"/> class.
        /// </summary>
        public ExecuteAdditionalCopy(int orderId, DateTime date)
        {
            this._orderId = orderId;
            this._dateTime = date;
        }

        /// <summary>
        /// identifier of the additional copy to execute.
        /// <value>
        /// The unique identifier.
        /// </value>
        /// </summary>
        public int OrderId => this._orderId;

        /// <summary>
        /// Gets the date and time.
        /// </summary>
        /// <value>
        /// The date and time.
        /// </value>
        public DateTime DateTime => this._dateTime;
    }
}
