namespace MIVITIX.LIS.Messaging.Commands
{
    using System;

    /// <summary>
    /// Carries the scheduled fire time it is given. The property is get-only, so the value cannot
    /// change once set.
    /// </summary>
    public class DetectExpiredStandingOrderCommand : Command
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DetectExpiredStandingOrderCommand"/> class.
        /// </summary>
        public DetectExpiredStandingOrderCommand(DateTime firedatetime)
        {
            this.FireDatetime = firedatetime;
        }

        /// <summary>
        /// Gets the scheduled fire date
        /// </summary>
        public DateTime FireDatetime { get; }
    }
}
