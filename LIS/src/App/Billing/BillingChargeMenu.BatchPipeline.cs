using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class BillingChargeMenu
    {
        private sealed partial class ChargeQueueConsumer
        {
            public BatchLoadClosure Context;
            public BlockingCollection<IEnumerable<int>> IdBatches;
            public BlockingCollection<IList<ChargeClientPatientDTO>> ChargeBatches;
        }

        /// <summary>
        /// Charge load pipeline: the order ids are cut into batches, several consumers fetch the
        /// charges of each batch, and one consumer hands every fetched batch to the owner.
        /// </summary>
        private sealed class BatchLoadClosure
        {
            public BillingChargeMenu Owner;
            public IEnumerable<int> OrderIds;
            public bool IsCompleted;

            internal void RunBatchPipeline()
            {
                var consumer = new ChargeQueueConsumer
                {
                    Context = this,
                    IdBatches = Owner.SplitIntoBatches(OrderIds),
                    ChargeBatches = new BlockingCollection<IList<ChargeClientPatientDTO>>()
                };
                var chargeConsumer = Task.Run(new Action(consumer.ConsumeChargeBatches));
                try
                {
                    Task.WaitAll(Enumerable.Range(0, Environment.ProcessorCount).Select(consumer.StartConsumer).ToArray());
                }
                finally
                {
                    // The charge queue is closed only after every id consumer has finished adding.
                    consumer.ChargeBatches.CompleteAdding();
                    chargeConsumer.Wait();
                }
            }
        }
    }
}
