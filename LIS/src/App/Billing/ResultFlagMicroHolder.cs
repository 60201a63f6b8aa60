using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

/// <summary>
/// Wrapper to indicate a bacteria antibiotic result flag
/// </summary>
internal class ResultFlagMicroHolder(ResultFlagMicro ResultFlagMicro)
{
    /// <inheritdoc cref="ResultFlagMicro"/>
    public ResultFlagMicro ResultFlagMicro { get; } = ResultFlagMicro;

    /// <inheritdoc path="/summary"/>
    public override string ToString()
    {
        // Display text comes from ValueToString with true, so list and selection controls that
        // call ToString show this readable flag text.
        return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<ResultFlagMicro>(this.ResultFlagMicro, true);
    }
}
