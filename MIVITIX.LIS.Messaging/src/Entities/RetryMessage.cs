namespace MIVITIX.LIS.Messaging.Entities
{
    using System;

    /// <summary>
    /// Enable a retry logic improving durability of communications.
    /// </summary>
    public class RetryMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RetryMessage"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="maxRetries">The maximum retries.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">maxRetries</exception>
        public RetryMessage(Guid id, int maxRetries)
        {
            // Zero or a negative value is rejected, so MaxRetries is at least 1 for any instance
            // built through this constructor.
            if (maxRetries < 1)
            {
                throw new ArgumentOutOfRangeException("maxRetries");
            }
            this.Id = id;
            this.MaxRetries = maxRetries;
            // Retries starts at 0, so the first call to Increment moves the count to 1.
            this.Retries = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RetryMessage"/> class.
        /// </summary>
        public RetryMessage()
        {
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public Guid Id { get; set; }

        /// <summary>
        /// The random instance
        /// </summary>
        private static readonly Random RandomInstance = new Random();

        /// <summary>
        /// Gets or sets the retries count.
        /// </summary>
        /// <value>
        /// The retries count.
        /// </value>
        public int Retries { get; set; }

        /// <summary>
        /// Gets or sets the max retries count.
        /// </summary>
        /// <value>
        /// The max retries count.
        /// </value>
        public int MaxRetries { get; set; }

        /// <summary>
        /// Increments the retries counter.
        /// </summary>
        /// <exception cref="OperationCanceledException"></exception>
        public void Increment()
        {
            // The count goes up before the check, so with MaxRetries 3 the calls that move it to
            // 1, 2 and 3 succeed and the fourth throws.
            this.Retries++;
            if (this.Retries > this.MaxRetries)
            {
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Gets the wait time in an exponential back-off fashion.
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetWaitTime()
        {
            // The window doubles with each retry. With Retries 3 it runs from 8 to 16, and
            // Random.Next excludes the upper bound, so the result is 8 to 15. The values are used
            // as seconds, not milliseconds.
            var minMillisecondsToWait = (int)Math.Pow(2, this.Retries);
            var maxMillisecondsToWait = (int)Math.Pow(2, this.Retries + 1);
            return TimeSpan.FromSeconds(RandomInstance.Next(minMillisecondsToWait, maxMillisecondsToWait));
        }
    }
}
