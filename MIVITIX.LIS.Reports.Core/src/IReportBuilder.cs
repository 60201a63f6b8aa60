using System;

namespace MIVITIX.LIS.Reports.Core
{
    /// <summary>
    /// A report builder over an <see cref="IReportProxy"/>, as handed out by <see cref="IReportBuilderLocator"/>
    /// (implemented by the local reports' ReportBuilder). Nothing calls a member through this type, so it declares
    /// none of its own.
    /// </summary>
    public interface IReportBuilder : IDisposable
    {
    }
}
