/*
 * Splits an order into runs keyed by run number. GetOrderRuns picks runs from ORD and RED test
 * links that have an instrument id and builds one OrderRun per distinct run number. Each OrderRun
 * keeps only the order and the number, and finds its test runs again when asked. OrderRunComparer
 * treats two OrderRuns as equal when they have the same order id and run number.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
  internal class OrderRun
  {
    private Order order;

    private int runNumber;
    public OrderRun(
    Order order,
    int runNumber)
    {
      RunNumber = runNumber;
      Order = order;
    }

    public Order Order
    {
      get => order;
      private set => order = value;
    }

    public int RunNumber
    {
      get => runNumber;
      private set => runNumber = value;
    }

    /// <summary>
    /// Runs the query again on every access and looks at all single links, with no test-type or
    /// instrument filter, so it can return more runs than GetOrderRuns grouped.
    /// </summary>
    public IEnumerable<TestRun> TestRuns => Order.SingleLinks().SelectMany(link => link.Runs).Where(run => run.RunNumber == RunNumber);

    /// <summary>
    /// Throws InvalidOperationException when no run has this number.
    /// </summary>
    public TestRun FirstTestRun => TestRuns.First();

    internal static List<OrderRun> GetOrderRuns(Order order)
    {
      // Example: qualifying runs numbered 1, 1 and 2 give two OrderRuns, for 1 and 2. A run
      // without an InstrumentId adds nothing.
      return order.SingleLinks().Where(link => link.Test.Type == TestType.ORD || link.Test.Type == TestType.RED).SelectMany(link => link.Runs).Where(run => run.InstrumentId.HasValue).GroupBy(run => run.RunNumber).Select(group => new OrderRun(order, group.Key)).ToList();
    }
  }

  internal class OrderRunComparer : IEqualityComparer<OrderRun>
  {
    public bool Equals(OrderRun x, OrderRun y)
    {
      if (x == y)
      {
        return true;
      }

      if (x == null || y == null)
      {
        return false;
      }

      // Equality is by order id and run number, not by reference.
      return x.Order.Id == y.Order.Id ? x.RunNumber == y.RunNumber : false;
    }

    public int GetHashCode(OrderRun orderRun)
    {
      if (orderRun == null)
      {
        return 0;
      }

      int valueHash = orderRun.RunNumber.GetHashCode();
      int orderHash = orderRun.Order.Id.GetHashCode();

      // XOR of the two hashes, so runs that Equals matches always hash alike.
      return valueHash ^ orderHash;
    }
  }
}
