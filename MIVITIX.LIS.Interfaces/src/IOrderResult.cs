using System.Collections.Generic;

namespace MIVITIX.LIS.Interfaces;

public interface IOrderResult
{
    string OrderCode { get; set; }

    /// <summary>
    /// Null when the instrument file gives no run for the order.
    /// </summary>
    int? Run { get; set; }
    /// <summary>
    /// Test result list
    /// </summary>
    List<ITestResult> Results { get; set; }
}
