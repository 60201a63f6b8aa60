/*
 * Runs one job that writes each order in a fixed batch to a destination through an HL7 exporter,
 * in list order. After each order it reports a message and an integer percentage through the
 * optional progress callback, then sends one last report at 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.HL7.Impl;

namespace App.Billing
{
    internal class OrderReportExporter : IJob
    {
        private readonly List<Order> orders;
        private readonly bool exportFlag;
        private readonly Guid id;
        private readonly string destination;

        public OrderReportExporter(IEnumerable<Order> orders,
            string destination, bool exportFlag = false)
        {
            // The orders are enumerated once, at construction, so later changes to the source
            // sequence do not alter the batch.
            this.orders = orders.ToList();
            this.destination = destination;
            this.exportFlag = exportFlag;
        }

        public Guid Id => id;

        public void ExecuteAsync(JobProgressHandler progress, CancellationToken cancellationToken)
        {
            // The time is read once, so every order in the batch gets the same date.
            var now = DateTime.Now;
            var exporter = new DefaultORUR01FormatExporter();
            for (var i = 0; i < orders.Count; i++)
            {
                exporter.Export(destination,
                    orders[i], now.Date, exportFlag);
                // Integer division rounds the percentage down: with 3 orders, the second reports
                // 100*2/3 = 66.
                if (progress != null)
                    progress(string.Format(ResourceStrings.GetString2(81696), i + 1, orders.Count),
                        100 * (i + 1) / orders.Count);
            }

            // With zero orders the loop never divides by Count, and this report still reaches 100.
            if (progress != null)
                progress(
                    string.Format(ResourceStrings.GetString2(81739), orders.Count, orders.Count),
                    100);
        }
    }
}
