using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Interfaces;

/// <summary>
/// Implementations are disposable, so callers should dispose a parser once its results are
/// consumed.
/// </summary>
public interface IParser : IDisposable
{
    /// <summary>
    /// Parse raw file and convect it to IOrderResult object
    /// </summary>
    /// <param name="filePath">file to parse</param>
    IEnumerable<IOrderResult> Parse(string filePath);

    /// <summary>
    /// Parse raw files and convect it to IOrderResult object
    /// </summary>
    /// <param name="filePaths">files to parse</param>
    IEnumerable<IOrderResult> Parse(IEnumerable<string> filePaths);
}
