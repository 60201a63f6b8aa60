/*
 * Models orders as shown by result inquiry. OrderDTO carries the order header and patient data
 * together with its general and microbiology result lines. OrderMicrobiologyResultDTO and
 * OrderResultDTO each describe one line, and OrderResultStatusDTO carries only a status with
 * review and release dates. OrderResultDTO also formats numeric results and cut-offs to the test's
 * scale and gives a combined sort key for group and test order.
 */
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Inquiry
{
    public class OrderDTO : LISDTO
    {
        /// <summary>
        /// Both result collections start as empty lists, so an order with no lines enumerates as
        /// empty rather than null.
        /// </summary>
        public OrderDTO()
        {
            Results = new List<OrderResultDTO>();
            MicrobiologyResults = new List<OrderMicrobiologyResultDTO>();
        }

        public string Code { get; set; }
        public int ClientId { get; set; }
        public int PatientId { get; set; }
        public string Client { get; set; }
        public string Unit { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Tests { get; set; }
        public string PatientCode { get; set; }
        public DateTime OrderDate { get; set; }
        public string Comments { get; set; }
        public OrderStatus Status { get; set; }
        public DateTime? CollectionDate { get; set; }
        public IEnumerable<OrderResultDTO> Results { get; set; }
        public IEnumerable<OrderMicrobiologyResultDTO> MicrobiologyResults { get; set; }
        public bool IsLoaded { get; set; }
    }

    public class OrderMicrobiologyResultDTO : LISDTO
    {
        /// <summary>
        /// CallRules is a public field, not a property like the members around it.
        /// </summary>
        public List<CallOrderResultDTO> CallRules;
        public string OrderCode { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public int OrderId { get; set; }
        public string Organism { get; set; }
        public string Flag { get; set; }
        public string Quantity { get; set; }
        public Boolean HaveSensitivity { get; set; }
        public TestStatus Status { get; set; }
        public int Level { get; set; }
        public IEnumerable<CollectionSiteDTO> CollectionSites { get; set; }

        /// <summary>
        /// Joins the collection site names with ", ", so sites A and B give "A, B". It is empty
        /// when CollectionSites is null, and a site with a null name adds an empty entry.
        /// </summary>
        public string CollectionSiteFormatted
        {
            get { return CollectionSites == null ? string.Empty : String.Join(", ", CollectionSites.Select(t => t.Name).ToArray()); }
        }

        public int TestId { get; set; }
        public ResultType ResultType { get; set; }
        public string CallRuleNameFormatted { get; set; }

        public DateTime? ReleasedDate { get; set; }

        public Boolean Reviewed { get; set; }

        public Boolean Released { get; set; }

        public Boolean MarkedForReRun { get; set; }

        public string ReleasedDateFormatted { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int IdAntimicrobialResult { get; set; }
        public bool IsReleased { get; set; }
        public bool IsReviewed { get; set; }
        public int OrderEntryDetailId { get; set; }
    }

    public class OrderResultDTO : LISDTO
    {
        public string OrderCode { get; set; }
        public int OrderId { get; set; }
        public int ClientId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string Unit { get; set; }
        public string RefRange { get; set; }
        public string Comments { get; set; }
        public TestStatus Status { get; set; }
        public TestType TestType { get; set; }
        public ResultType ResultType { get; set; }
        public int ResultScale { get; set; }
        public string Result { get; set; }
        public string ReportAs { get; set; }
        public string SpecialResult { get; set; }
        public string CutOff { get; set; }
        public string Flag { get; set; }
        public string RXVerification { get; set; }
        public int TestGroupSort { get; set; }
        public int TestSort { get; set; }
        public string CollectionSite { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// Whether the result is released, as loaded; the review screen sets it when it releases
        /// the row.
        /// </summary>
        public bool IsReleased { get; set; }
        /// <summary>
        /// Parses with the current culture and returns null for null, empty or non-numeric text.
        /// </summary>
        private decimal? GetDecimalResult(string pResult)
        {
            if (!decimal.TryParse(pResult, out var decimalResult))
                return null;

            return decimalResult;
        }
        /// <summary>
        /// Rounds a numeric string to the result scale and renders it with exactly that many
        /// decimals. Text that does not parse, such as "Positive", comes back unchanged.
        /// </summary>
        private string GetResultRounded(string pResult)
        {
            // A negative ResultScale falls back to nine decimals.
            var scale = ResultScale >= 0 ? ResultScale : 9;
            var decimalResult = GetDecimalResult(pResult);
            // The format is "0." followed by one zero per decimal. ResultScale 2 gives "0.00",
            // which pads trailing zeros, so "7" becomes "7.00".
            var padding = "".PadRight(scale, '0');
            var format = "0." + padding;
            if (!decimalResult.HasValue)
                return pResult;

            // decimal.Round uses banker's rounding by default, so with scale 2 the value 2.345
            // becomes 2.34 and 2.355 becomes 2.36, and 3.14159 gives "3.14".
            var returnResult = decimal.Round(decimalResult.Value, scale).ToString(format);
            return returnResult;
        }
        public string ResultFormatted
        {
            get { return GetResultRounded(Result); }
        }
        /// <summary>
        /// Same rounding as ResultFormatted, applied to CutOff.
        /// </summary>
        public string CuttFormatted
        {
            get { return GetResultRounded(CutOff); }
        }
        /// <summary>
        /// Weights the group sort by 1000, so group 3 and test 12 give 3012. Groups stay apart only
        /// while TestSort lies between 0 and 999.
        /// </summary>
        public int Sort => TestGroupSort * 1000 + TestSort;
        public int TestId { get; set; }
        public List<CallOrderResultDTO> CallRules { get; set; }
        public string CallRuleNameFormatted { get; set; }

        public DateTime? ReleasedDate { get; set; }

        public Boolean Reviewed { get; set; }

        public Boolean Released { get; set; }

        public Boolean MarkedForReRun { get; set; }

        public string ReleasedDateFormatted { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int IdAntibioticResult { get; set; }
        public int IdApprovedResult { get; set; }
        public int IdFinalResult { get; set; }
        public int IdOrderResult { get; set; }
        public bool IsReportable { get; set; }
        public int OrderTestResultId { get; set; }
    }
    /// <summary>
    /// Carries just a result's status and its review and release timestamps, without the result
    /// itself.
    /// </summary>
    public class OrderResultStatusDTO : LISDTO
    {
        public TestStatus Status { get; set; }
        public DateTime? ReviewedDate { get; set; }
        public DateTime? ReleasedDate { get; set; }
    }
}
