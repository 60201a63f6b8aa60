/*
 * Two event-argument types carry values to event handlers, set once in their constructors and
 * exposed only through read-only properties: one holds a float level and a count, the other a
 * status code, an active flag and a count.
 */
namespace App.Billing {
    internal class ReadingEventArgs: System.EventArgs {
        private readonly float level;
        private readonly int count;

        public ReadingEventArgs(float level, int count){
            this.level = level;
            this.count = count;
        }
        /// <summary>
        /// The parameterless form chains to the main constructor, so Level reads 0 and Count reads
        /// 0.
        /// </summary>
        public ReadingEventArgs(): this(0f, 0) { }

        public float Level => level;

        public int Count => count;
    }

    internal class StatusEventArgs: System.EventArgs {
        private readonly int code;
        private readonly bool isActive;
        private readonly int count;

        public StatusEventArgs(int code,
                               bool isActive,
                               bool isPending,
                               decimal amount,
                               int count) {
            this.code = code;
            this.isActive = isActive;
            this.count = count;
        }

        public bool IsActive => isActive;

        public int Code => code;

        public int Count => count;
    }
}
