/*
 * Holds one requisition's row for a billing list and turns its raw fields into display text.
 * Callers fill the settable properties, and the read-only ones are computed on every read, so they
 * reflect the values set at that moment. OrderEntryAlertText gathers the order, patient, client
 * and payer alert HTML under headings and passes each through FormatAlertcomments.
 * FormatAlertcomments strips or swaps known HTML tags through a fixed chain of replacements.
 * CombinedAlerts and UnansweredAoesMessage reduce the same fields to a short "Alert" marker or an
 * empty string.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Helpers;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace App.Billing
{
    /// <summary>
    /// Nothing here is cached, so derived properties always follow the current raw values.
    /// </summary>
    internal class RequisitionSummary : LISDTO
    {
        #region Props
        public string Code { get; set; }
        public string Priority { get; set; }
        public DateTime? CollectionDate { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string PatientCode { get; set; }
        public int PatientId { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Client { get; set; }
        public string Unit { get; set; }
        public string Room { get; set; }
        public string Bed { get; set; }
        public IEnumerable<string> Tests { get; set; }
        public bool HasUnansweredAoes { get; set; }
        public bool HasABN { get; set; }
        public bool InactiveTests { get; set; }
        public RequisitionStatus Status { get; set; }
        public ABNStatus ABNStatus { get; set; }
        public OrderRequisitionStatus RequisitionStatusJob { get; set; }
        public string OrderEntryAlert { get; set; }
        public string PatientOrderEntryAlert { get; set; }
        public string ClientOrderEntryAlert { get; set; }
        public string CollectedByFirstName { get; set; }
        public string CollectedByLastName { get; set; }
        /// <summary>
        /// Concatenates with a single space and no trimming, so a missing first name gives " Smith"
        /// and both names missing give one space.
        /// </summary>
        public string CollectedByFullName { get { return CollectedByFirstName + " " + CollectedByLastName; } }
        /// <summary>
        /// Returns empty only when both parts are null or empty; with one part present the
        /// separator still appears, e.g. Room "12" and no Bed gives "12 @ ".
        /// </summary>
        public string RoomAndBed { get { return (string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed)) ? string.Empty : Room + " @ " + Bed; } }
        /// <summary>
        /// Joins names with comma and space, e.g. ["CBC", "BMP"] gives "CBC, BMP"; Tests has to be
        /// set first, since string.Join throws ArgumentNullException for a null sequence.
        /// </summary>
        public string TestList { get { return string.Join(", ", Tests); } }
        /// <summary>
        /// True once tests are entered on the requisition, so it can be released as an order.
        /// </summary>
        public bool IsTestOrderEntered { get { return Tests != null && Tests.Any(); } }
        /// <summary>
        /// Builds multi-line text in a fixed order: order, patient, client and account comments,
        /// then the unanswered-AOE and inactive-test notices. Each comment section writes a heading
        /// line and then its cleaned text, and null or empty sources add nothing, so with no alerts
        /// at all the result is an empty string.
        /// </summary>
        public string OrderEntryAlertText
        {
            get
            {
                StringBuilder alerts = new StringBuilder();
                // Set after the order and patient sections so that a following section starts with
                // a blank line instead of running straight on from the previous text.
                bool added = false;

                if (!string.IsNullOrEmpty(OrderEntryAlert)) {
                    _ = alerts.AppendLine("Order Comments:");
                    _ = alerts.AppendLine(FormatAlertcomments(OrderEntryAlert));
                    added = true;
                }

                if (!string.IsNullOrEmpty(PatientOrderEntryAlert)) {
                    if (added) { _ = alerts.AppendLine(); }
                    _ = alerts.AppendLine("Patient Comments:");
                    _ = alerts.AppendLine(FormatAlertcomments(PatientOrderEntryAlert));
                    added = true;
                }

                if (!string.IsNullOrEmpty(ClientOrderEntryAlert)) {
                    if (added) { alerts.AppendLine(); }
                    _ = alerts.AppendLine("Client Comments:");
                    _ = alerts.AppendLine(FormatAlertcomments(ClientOrderEntryAlert));
                }

                // The null-conditional check treats a null list like an empty one, and it
                // guarantees Aggregate below gets at least one element, since Aggregate without a
                // seed throws on an empty sequence.
                if (PayerAlertComments?.Any() == true)
                {
                    if (added) { alerts.AppendLine(); }
                    _ = alerts.AppendLine("Account Comments:");
                    // Folds the list left to right: for documents A, B and C it computes
                    // Concat(Concat(A, B), C), while a single document comes back unchanged
                    // without the helper being called.
                    var combinedAlertDocString = PayerAlertComments.Aggregate(ExpressDocumentHelper.ConcatTwoHtmlDocument);
                    _ = alerts.AppendLine(FormatAlertcomments(combinedAlertDocString));
                }

                // These notices are fixed lines with no body text, appended after all comment
                // sections.
                if (HasUnansweredAoes) {
                    if (added) { _ = alerts.AppendLine(); }
                    _ = alerts.AppendLine("Unanswered AOEs");
                }

                if (InactiveTests) {
                    if (added) { _ = alerts.AppendLine(); }
                    _ = alerts.AppendLine("Inactive Test(s).");
                }

                return alerts.ToString();
            }
        }
        /// <summary>
        /// Yields "Alert" when any comment source is non-empty or InactiveTests is set;
        /// HasUnansweredAoes is left out here and reported on its own by UnansweredAoesMessage.
        /// </summary>
        public string CombinedAlerts { get { return string.IsNullOrEmpty(OrderEntryAlert) && string.IsNullOrEmpty(PatientOrderEntryAlert) && string.IsNullOrEmpty(ClientOrderEntryAlert) && PayerAlertComments?.Any() != true && !InactiveTests ? string.Empty : "Alert"; } }

        /// <summary>
        /// Null and empty both count as no payer alerts in OrderEntryAlertText and CombinedAlerts.
        /// </summary>
        public List<string> PayerAlertComments { get; set; }

        public string UnansweredAoesMessage { get { return HasUnansweredAoes ? "Alert" : string.Empty; } }

        public BillingType BillingInfoType { get; set; }
        #endregion

        #region Method
        /// <summary>
        /// Runs a fixed series of literal and regex replacements over the alert HTML, each step
        /// working on the output of the one before, so later patterns only see what earlier ones
        /// left; tags not listed stay in the text. The alert must not be null, because the first
        /// Replace call dereferences it.
        /// </summary>
        private string FormatAlertcomments(string alert)
        {
            // These string.Replace calls are case-sensitive, so only lowercase <div>, <br> and
            // </div> are handled here; most later steps pass IgnoreCase.
            string strcomment = alert.Replace("<div>", " ");
            strcomment = strcomment.Replace("<br>", " ");
            strcomment = strcomment.Replace("</div>", "");
            strcomment = Regex.Replace(strcomment, @"<br />", " ");
            // The lazy group stops at the first quote followed by a bracket, e.g. <span
            // style="color:red">Hi becomes " Hi". Because . does not match a newline, a style
            // value spanning lines is left for the next step, which strips only the opening <span
            // style=" text.
            strcomment = Regex.Replace(strcomment, "<span style=\"(.*?)\">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, "<span style=\"", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, "<span>", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<span style=""background: yellow; mso-highlight: yellow; mso-shading: windowtext; mso-shadetype: double; mso-pattern: blue, yellow; mso-highlight: yellow"">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<tr>", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<span lang=""en-us"" style="""">", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<span lang=""EN-US"" style=""font-family:'Segoe UI','sans-serif';"">", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"</span>", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<p style=""text-align: center; border: solid windowtext 1.0pt; mso-border-alt: solid windowtext .75pt; padding: 0in; mso-padding-alt: 1.0pt 1.0pt 1.0pt 1.0pt; background: yellow; mso-highlight: yellow; mso-shading: windowtext; mso-shadetype: double; mso-pattern: blue yellow; mso-highlight: yellow"">", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"</tr>", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<tbody>", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<p>", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<div>", "<div>", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<p style=""WIDTH: 27.44%; mso-border-alt: solid windowtext .5pt; BORDER-RIGHT: windowtext 1pt solid; BORDER-LEFT: windowtext 1pt solid; HEIGHT: 17.25pt; mso-border-insideh: .5pt solid von; mso-border-insidev: .5pt solid von; mso-border-insideh: .5pt wi; mso-border-insidev: .5pt wi; BORDER-BOTTOM: windowtext 1pt solid; MSO-BORDER-RIGHT-ALT: solid windowtext .5pt; COLOR: black; mso-border-bottom-alt: solid windowtext .5pt; MSO-BORDER-LEFT-ALT: solid windowtext .5pt; mso-border-top-alt: solid windowtext .5pt"">", "<div>", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<span lang=""EN-US"" style=""COLOR: black; FONT-FAMILY: 'Segoe UI','sans-serif'; FONT-SIZE: 12pt; mso-ansi-language: en-us"">", "// ]]>", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<span lang=""EN-US"" style=""COLOR: black; FONT-FAMILY: 'Segoe UI','sans-serif'; FONT-SIZE: 12pt; mso-ansi-language: en-us"">", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<p style=""TEXT-ALIGN: center; MARGIN: 0in 0in 6pt; BORDER-RIGHT: windowtext 1pt solid; BORDER-TOP: windowtext 1pt solid; BORDER-LEFT: windowtext 1pt solid; MARGIN-BOTTOM: .0001pt; BORDER-BOTTOM: windowtext 1pt solid; background: yellow; mso-highlight: yellow; mso-shading: windowtext; mso-shadowcolor: blue"">", "// ]]>", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<span lang=""EN-US"" style=""COLOR: black; FONT-FAMILY: 'Segoe UI','sans-serif'; FONT-SIZE: 12pt; mso-ansi-language: en-us"">", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, " ", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<span lang=""EN-US"" style=""FONT-FAMILY: 'Segoe UI','sans-serif'; COLOR: black; FONT-SIZE: 12pt; mso-ansi-language: en-us"">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<div>", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"</div>", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"</p>", "", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"</p>", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<p style=""text-align: left; margin-bottom: 3pt"">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<span lang=""EN-US"" style=""font-family: &quot;Open Sans&quot;, sans-serif; color: rgb(35, 47, 111); font-size: 9pt; mso-ansi-language: EN-US"">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<p style=""text-align: center; margin-bottom: 3pt; background: yellow;"">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<b>", "", RegexOptions.IgnoreCase);
            // Removes a wrapper prefix made of a div whose class starts with ExternalClass, closed
            // by an encoded &gt;, followed by empty html, head, title and body tags and a div
            // opening.
            strcomment = Regex.Replace(strcomment, @"<div class=""ExternalClass(.*?)""&gt;<html><head><title></title></head><body><div>", "", RegexOptions.IgnoreCase);
            strcomment = strcomment.Replace("<br>", "<div>");
            strcomment = Regex.Replace(strcomment, @"<div style=""font-family: Calibri, sans-serif; font-size: 10px; font-style: normal; font-variant: normal; font-weight: normal; letter-spacing: normal; line-height: 17px; orphans: 2; text-align: start; text-indent: 0px; text-transform: none; white-space: normal; widows: 2; word-spacing: 0px; -webkit-text-stroke-width: 0px; text-decoration: none;"">", "// ]]>", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<div style=""font-family: Calibri; font-size: 12; background-color: Background; "">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<div style=""font-weight: bold;"">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<p style=""text-align:center"">", " ", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<div style=""border-color: red; text-align: center; font-weight: bold; color: Red; font-size: large;"">", "// ]]>", RegexOptions.IgnoreCase);
            strcomment = Regex.Replace(strcomment, @"<p style=""text-align: center; border: solid windowtext 1.0pt; mso-border-alt: solid windowtext .75pt; padding: 0in; mso-padding-alt: 1.0pt 1.0pt 1.0pt 1.0pt; background: yellow; mso-highlight: yellow; mso-shading: windowtext; mso-shadetype: double; mso-pattern: blue yellow; mso-highlight: yellow;font-family:Calibri"">", " ", RegexOptions.IgnoreCase);
            // Marker texts replaced by the loop below; each pass lengthens them by one more <div>
            // or </div>, so progressively longer variants are matched.
            string stylestart = "// <p> // < ![CDATA[ body{ direction: rtl; } // ]]";
            string styleend = "// <p> // ]] > // </p>";
            int i = 0;
            // Runs once per character of the current text, and the bound is re-read on each pass
            // as replacements change the length; on pass n the markers carry n trailing tags, e.g.
            // pass 2 matches stylestart followed by <div><div>.
            while (i < strcomment.Length)
            {
                strcomment = strcomment.Replace(stylestart, "// ]]>");
                strcomment = strcomment.Replace(styleend, "// </p>");
                stylestart = stylestart + "<div>";
                styleend = styleend + "</div>";
                i = i + 1;
            }

            return strcomment;
        }
        #endregion
    }
}
