/*
 * A data object that extends LISDTO with one settable timestamp.
 */
using MIVITIX.Core.DataTransferObjects;
using System;

namespace LIS.Express.Controls.ExpressBackWithHistory.HistoryModels {
    public class BaseHistory:LISDTO {
        public BaseHistory() {

        }

        /// <summary>
        /// Holds DateTime.MinValue until something assigns it.
        /// </summary>
        public DateTime DateTime { get; set; }
    }
}
