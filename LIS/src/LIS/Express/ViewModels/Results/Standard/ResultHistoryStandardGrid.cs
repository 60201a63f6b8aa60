
namespace LIS.Express.ViewModels.Results.Standard
{
	/// <summary>
	/// ResultHistoryStandardGrid
	/// </summary>
	public class ResultHistoryStandardGrid : LIS.Express.ViewModels.Results.History.ResultHistoryGrid
	{
		/// <summary>
		/// Default constructor for ResultHistoryStandardGrid
		/// </summary>
		public ResultHistoryStandardGrid()
			: base()
		{
		}

		/// <summary>
		/// Gets or sets the result
		/// </summary>
		public string Result { get; set; }

		/// <summary>
		/// Gets or sets the flag for result
		/// </summary>
		public string Flag { get; set; }

		/// <summary>
		/// Gets or sets the result units
		/// </summary>
		public string Units { get; set; }

		/// <summary>
		/// Gets the formatted result based on result type.
		/// </summary>
		public string ResultFormatted
		{
			get
			{
				// A null Result is passed on as an empty string, so the formatter never gets null.
				return GetFormattedResults(Result ?? string.Empty);
			}
		}
	}
}
