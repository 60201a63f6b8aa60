/*
 * Lazily yields one procedure billing item for each qualifying charge on an order, using a
 * hand-written enumerator state machine. GetEnumerator copies the public inputs into private
 * fields. The first MoveNext builds a charge query filtered by order id and by a status that
 * depends on the filter mode. Later calls resume the open charge enumerator. Charges with no CPT
 * code, or rejected by TryAddProcedureItem, are skipped. The enumerator is disposed when the
 * charges run out, when an exception escapes MoveNext, or on Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;

namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        private sealed partial class BillableItemIterator : IEnumerable<BilleableItem>, IEnumerable, IEnumerator<BilleableItem>, IDisposable, IEnumerator
        {
            // The iterator's state: -2 created, 0 start, -3/1 charge enumerator open, -1 finished.
            private int state;
            private BilleableItem current;
            /// <summary>
            /// Lets GetEnumerator reuse this instance only on the thread that constructed it.
            /// </summary>
            private readonly int initialThreadId;
            // Set by BuildBillableItems and copied into the private fields by GetEnumerator.
            public IUnitOfWork UnitOfWork;
            public MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order SourceOrder;
            public ConfirmResult FilterMode;
            private IUnitOfWork unitOfWork;
            private MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order order;
            private ConfirmResult filterMode;
            /// <summary>
            /// Holds the order in an object field so the query lambdas read it through this holder.
            /// </summary>
            private OrderContext3 closure;
            /// <summary>
            /// Stays open across MoveNext calls and is set to null once every charge has been read.
            /// </summary>
            private IEnumerator<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.ProcedureCharge> charges;

            [DebuggerHidden]
            public BillableItemIterator(int state)
            {
                // GetEnumerator creates fresh enumerators with 0, and only a state of -2 lets this
                // instance serve as its own enumerator.
                this.state = state;
                initialThreadId = Environment.CurrentManagedThreadId;
            }

            /// <summary>The order the charge query reads, captured as a field.</summary>
            private sealed class OrderContext3
            {
                public MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order order;
            }

            bool IEnumerator.MoveNext()
            {
                bool handled = false;
                try
                {
                    switch (state)
                    {
                        case 0:
                            // Set to -1 before the query is built, so if building throws, Dispose
                            // does nothing and later MoveNext calls return false.
                            state = -1;
                            closure = new OrderContext3();
                            closure.order = order;
                            IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.ProcedureCharge> query;
                            // Confirm selects charges whose status converts to 1, and every other
                            // mode selects status 32.
                            if (filterMode == ConfirmResult.Confirm)
                            {
                                query = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.ProcedureCharge>().GetAll(false)
                                    .Where(charge => charge.OrderId == closure.order.Id && (int)charge.Status == 1);
                            }
                            else
                            {
                                var repository = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.ProcedureCharge>();
                                query = repository.GetAll(false)
                                    .Where(charge => charge.OrderId == closure.order.Id && (int)charge.Status == 32);
                            }

                            charges = query.GetEnumerator();
                            // From here an exception inside the loop reaches the finally block
                            // with state -3, so Dispose releases the charge enumerator.
                            state = -3;
                            break;

                        case 1:
                            // Resumes after a yielded item, so the loop continues with the next
                            // charge.
                            state = -3;
                            break;

                        default:
                            // Covers -1 (finished) and -2 (GetEnumerator not yet called),
                            // returning false without running the query.
                            handled = true;
                            return false;
                    }

                    while (charges.MoveNext())
                    {
                        MIVITIX.Core.Domain.Data.Entities.Billing.Charges.ProcedureCharge procedureCharge = charges.Current;
                        MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes.BillingCptCode cptCode = procedureCharge.CptCode;
                        if (cptCode == null)
                        {
                            continue;
                        }

                        // TryAddProcedureItem receives the order, procedure, test and mode, and a
                        // false result skips the charge.
                        if (!TryAddProcedureItem(closure.order, procedureCharge.ProcedureId, procedureCharge.TestId, filterMode))
                        {
                            continue;
                        }

                        // Amount is the CPT price times the units, so a price of 40 with 3 units
                        // gives 120, and the performer fields are left as empty strings.
                        current = new BilleableItem
                        {
                            Code = procedureCharge.Procedure.Code,
                            Name = procedureCharge.Procedure.Name,
                            Type = BillableType.Procedure.ToString(),
                            CptCode = cptCode.Code,
                            Price = cptCode.Price,
                            Amount = cptCode.Price * procedureCharge.Units,
                            Units = procedureCharge.Units,
                            FillerOrderNumber = closure.order.CodeValue,
                            PerformedByIdentifier = string.Empty,
                            PerformedByFirstname = string.Empty,
                            PerformedByLastname = string.Empty
                        };
                        // State 1 makes the next MoveNext resume the loop, and handled stops the
                        // finally block from disposing.
                        state = 1;
                        handled = true;
                        return true;
                    }

                    // Once the charges are exhausted, the enumerator is released and the state
                    // becomes -1, so any later call returns false.
                    ReleaseEnumerator();
                    charges = null;
                    handled = true;
                    return false;
                }
                finally
                {
                    // handled stays false only when an exception escapes, and in that case the
                    // open enumerator is disposed before the exception propagates.
                    if (!handled)
                    {
                        ((IDisposable)this).Dispose();
                    }
                }
            }

            void IDisposable.Dispose()
            {
                // -3 and 1: the charge enumerator is open (the loop runs or has yielded an item).
                if (state == -3 || state == 1)
                {
                    ReleaseEnumerator();
                }
            }

            private void ReleaseEnumerator()
            {
                // Setting -1 first means a second Dispose call finds no open state and does not
                // dispose again.
                state = -1;
                if (charges != null)
                {
                    charges.Dispose();
                }
            }

            BilleableItem IEnumerator<BilleableItem>.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                // A new pass needs another GetEnumerator call, which runs the query again.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator<BilleableItem> IEnumerable<BilleableItem>.GetEnumerator()
            {
                BillableItemIterator iterator;
                // Only the first request on the creating thread reuses this object, and every
                // other request gets its own iterator, query and charge enumerator.
                if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId)
                {
                    state = 0;
                    iterator = this;
                }
                else
                {
                    iterator = new BillableItemIterator(0);
                }

                // The inputs are copied on each request, so values set before enumeration starts
                // are the ones used.
                iterator.unitOfWork = UnitOfWork;
                iterator.order = SourceOrder;
                iterator.filterMode = FilterMode;
                return iterator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                // The non-generic form shares the same reuse rules as the generic GetEnumerator.
                return ((IEnumerable<BilleableItem>)this).GetEnumerator();
            }
        }
    }
}
