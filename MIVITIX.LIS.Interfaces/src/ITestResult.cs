namespace MIVITIX.LIS.Interfaces;

/// <summary>
/// Test Result
/// </summary>
public interface ITestResult
{
    /// <summary>
    /// Result value
    /// </summary>
    string ResultValue { get; set; }

    /// <summary>
    /// Containes result sign (ex.: '<5', '>10')
    /// </summary>
    string ResultSign { get; set; }

    /// <summary>
    /// Test code
    /// </summary>
    string TestCode { get; set; }
}
