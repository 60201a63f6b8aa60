namespace App.Billing
{
    internal partial class ToxicologyResultReleaseModel
    {
        /// <summary>
        /// The valid run's result as a number, for the review grid's decimal column: null when the
        /// result text is empty or not numeric (the same culture-dependent parse as
        /// ResultToxicologyDTO.DecimalResult).
        /// </summary>
        public decimal? DecimalResult
        {
            get
            {
                decimal resultToDecimal;
                if (!decimal.TryParse(Result, out resultToDecimal))
                    return null;

                return resultToDecimal;
            }
        }
    }
}
