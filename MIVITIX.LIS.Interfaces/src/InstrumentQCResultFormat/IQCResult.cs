/*
 * Describes one quality-control result from an instrument; IQCParser.Parse<T> needs result types
 * implementing it with a parameterless constructor.
 */
using MIVITIX.LIS.Interfaces.Attributes;

namespace MIVITIX.LIS.Interfaces.InstrumentQCResultFormat
{
    public interface IQCResult
    {
        string Result { get; set; }

        string Test { get; set; }

        string QCControl { get; set; }

        string Instrument { get; set; }

        /// <summary>
        /// Here Run is text, unlike the nullable integer Run on IOrderResult.
        /// </summary>
        string Run { get; set; }
    }
}
