/*
 * Builds report content in the form's rich-text editor from the current patient and order results.
 * Placeholder tokens resolve to patient and order fields. The three result builders each turn a
 * list of result objects into one RTF string, and InsertRichText routes that string, or HTML, to
 * the caret through InsertContent. A header section is appended as a two-row table whose style is
 * looked up by the name that EnsureTableStyle registers, so that style has to exist before
 * InsertHeaderTable runs for the lookup to find it.
 */
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit.API.Native;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PathologyReportForm : ScannerForm
    {
        #region Methods
        /// <summary>
        /// Inserts at the caret inside a BeginUpdateDocument/EndUpdateDocument pair, and the format
        /// picks the importer: HTML, plain single-line text or RTF. Any other enum value throws.
        /// </summary>
        private void InsertContent(string content, ContentFormat format)
        {
            DocumentPosition documentPosition = RichEditor.Document.CaretPosition;

            // The returned sub-document is where the insertion happens, and the same object must
            // be handed back to EndUpdateDocument below.
            SubDocument tempDocument = documentPosition.BeginUpdateDocument();

            switch (format)
            {
                case ContentFormat.Primary:
                    DocumentRange updatedOutcome = tempDocument.InsertHtmlText(documentPosition, content);
                    break;
                case ContentFormat.Secondary:
                    DocumentRange updatedOutcome1 = tempDocument.InsertSingleLineText(documentPosition, content);
                    break;
                case ContentFormat.Tertiary:
                    DocumentRange updatedOutcome2 = tempDocument.InsertRtfText(documentPosition, content);
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"conditionType", format, null);
            }

            documentPosition.EndUpdateDocument(tempDocument);
        }
        /// <summary>
        /// Matches the whole token with case-sensitive ordinal equality, so "%clientcode%" or a
        /// token with spaces falls to the default. Unknown tokens give an empty string, which means
        /// an unresolved placeholder disappears instead of staying in the text. Every value is read
        /// from currentPatient.
        /// </summary>
        string ResolveField(string placeholder)
        {
            switch (placeholder)
            {
                case string x when x == "%CLIENTCODE%":
                    return currentPatient.ClientCode;
                case string x when x == "%CLIENTNAME%":
                    return currentPatient.ClientName;
                case string z when z == "%CLIENTADDRESS%":
                    return currentPatient.ClientAddress;
                case string x when x == "%PATIENTCODE%":
                    return currentPatient.PatientCode;
                case string x when x == "%PATIENTNAME%":
                    return currentPatient.PatientName;
                case string x when x == "%PATIENTBIRTHDATE%":
                    return MIVITIX.Core.BusinessLogic.Utils.DateHelper.ToShortDate(currentPatient.PatientBirthDate);
                case string x when x == "%ORDERCODE%":
                    return currentPatient.Code;
                case string y when y == "%DATEENTRY%":
                    // Uses the invariant culture instead of the day-first pattern used for the
                    // collection date, so the two dates can be laid out differently in one report.
                    return currentPatient.OrderDateTime.ToString(CultureInfo.InvariantCulture);

                case string z when z == "%COLLECTIONDATE%":
                    // A missing collection time gives an empty string. The "/" in the pattern is
                    // the current culture's date separator, not a literal slash.
                    return currentPatient.CollectionDateTime?.ToString("dd/MM/yyyy HH:mm:ss") ?? string.Empty;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Returns one complete RTF document: a font table, optional column labels, then a group of
        /// cells for each result, each row ending in \par. With no results and no header, the text
        /// is only the font table and the closing brace, so nothing visible is inserted.
        /// </summary>
        string BuildResultsText(IEnumerable<OrderResultDTO> results, bool includeHeader)
        {
            StringBuilder builder = new StringBuilder();

            // The leading "{\rtf" is what InsertRichText checks to send this string to the RTF
            // importer. The brace it opens is closed after the loop.
            builder.Append("{\\rtf1{\\fonttbl{\\f0\\fswiss Helvetica;}}");
            if (includeHeader)
            {
                builder.Append("\\par \\pard \\qc TEST\\ql");
                builder.Append("{\\pard \\qc TEST\\ql}");
                builder.Append("{\\pard {RESULT\\ql}");
                builder.Append("{\\pard CUTOFF\\ql}}");
                builder.Append("{\\pard FLAG\\ql}");
                builder.Append("{\\pard UNIT\\ql}");
                builder.Append("{\\pard REF. RANGE\\ql}");
                builder.Append("{\\pard LOINC\\ql}");
                builder.Append("{\\pard NOTES\\ql}");
                builder.Append("\\par");
            }
            foreach (var orderResultDto in results)
            {
                // Each field goes into its own \pard group, in the same order as the header labels
                // above.
                builder.Append("\\pard ");
                builder.Append("{\\pard " + orderResultDto.TestCode + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.TestName + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.ResultFormatted + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.CuttFormatted + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.Flag + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.Unit + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.RefRange + "\\ql}");
                // The doubled braces in the interpolated string produce literal RTF braces around
                // Status.
                builder.Append($"{{\\pard {orderResultDto.Status}\\ql}}" + "{\\pard {NOTES\\ql}}");
                builder.Append("\\par");
            }
            builder.Append("}");

            return builder.ToString();
        }
        /// <summary>
        /// Same layout as BuildResultsText with fewer columns, taking ReportAs where the full
        /// results text has the formatted result and cutoff.
        /// </summary>
        string BuildSummaryText(IEnumerable<OrderResultDTO> results, bool includeHeader)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{\\rtf1{\\fonttbl{\\f0\\fswiss Helvetica;}}");
            if (includeHeader)
            {
                builder.Append("\\par \\pard \\qc TEST\\ql");
                builder.Append("{\\pard \\qc TEST\\ql}");
                builder.Append("{\\pard {RESULT\\ql}");
                builder.Append("{\\pard UNIT\\ql}}");
                builder.Append("{\\pard REPORT AS\\ql}");
                builder.Append("{\\pard NOTES\\ql}");
                builder.Append("\\par");
            }
            foreach (var orderResultDto in results)
            {
                builder.Append("\\pard ");
                builder.Append("{\\pard " + orderResultDto.TestCode + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.TestName + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.ReportAs + "\\ql}");
                builder.Append("{\\pard " + orderResultDto.Unit + "\\ql}");
                builder.Append($"{{\\pard {orderResultDto.Status}\\ql}}" + "{\\pard {NOTES\\ql}}");
                builder.Append("\\par");
            }
            builder.Append("}");

            return builder.ToString();
        }

        /// <summary>
        /// Same layout for microbiology results, filling the cells from Organism, Flag and
        /// Quantity.
        /// </summary>
        string BuildMicrobiologyText(IEnumerable<OrderMicrobiologyResultDTO> results, bool includeHeader)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("{\\rtf1{\\fonttbl{\\f0\\fswiss Helvetica;}}");
            if (includeHeader)
            {
                builder.Append("\\par \\pard \\qc TEST\\ql");
                builder.Append("{\\pard \\qc TEST\\ql}");
                builder.Append("{\\pard {RESULT\\ql}");
                builder.Append("{\\pard Microorganism\\ql}}");
                builder.Append("{\\pard UNIT\\ql}");
                builder.Append("{\\pard QUANTITY\\ql}");
                builder.Append("{\\pard NOTES\\ql}");
                builder.Append("\\par");
            }
            foreach (var orderMicrobiologyResultDTO in results)
            {
                builder.Append("\\pard ");
                builder.Append("{\\pard " + orderMicrobiologyResultDTO.TestCode + "\\ql}");
                builder.Append("{\\pard " + orderMicrobiologyResultDTO.TestName + "\\ql}");
                builder.Append("{\\pard " + orderMicrobiologyResultDTO.Organism + "\\ql}");
                builder.Append("{\\pard " + orderMicrobiologyResultDTO.Flag + "\\ql}");
                builder.Append("{\\pard " + orderMicrobiologyResultDTO.Quantity + "\\ql}");
                builder.Append($"{{\\pard {orderMicrobiologyResultDTO.Status}\\ql}}" + "{\\pard {NOTES\\ql}}");
                builder.Append("\\par");
            }
            builder.Append("}");

            return builder.ToString();
        }

        /// <summary>
        /// Leading whitespace is trimmed before the ordinal check, so indented RTF is still
        /// detected. Anything without the RTF marker is inserted as HTML, and the single-line
        /// format is never chosen here.
        /// </summary>
        void InsertRichText(string text)
        {
            if (text.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                InsertContent(text, ContentFormat.Tertiary);
            }
            else
            {
                InsertContent(text, ContentFormat.Primary);
            }
        }

        /// <summary>
        /// Each call creates a new CommentLookup holding the code and runs its
        /// GetCommentDescription on the thread pool, so the lookup runs off the UI thread and the
        /// caller awaits the description.
        /// </summary>
        Task<string> LoadTextAsync(string commentCode)
        {
            var task = Task.Run(new Func<string>(new CommentLookup { commentCode = commentCode }.GetCommentDescription));
            return task;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Pre-fills the dialog with the given name. Cancel returns false and leaves both the name
        /// and the caption unchanged.
        /// </summary>
        bool ShowTitleDialog(string ReportName = null)
        {
            using (var dialog = new TextInputDialog(ReportName))
            {
                WinFormsHelpers.ShowDialogTracked(dialog, this);
                if (dialog.DialogResult == DialogResult.Cancel)
                    return false;

                // The parameter shadows the ReportName property, so "this." is what makes this
                // line write the property and the window caption together.
                this.ReportName = this.Text = dialog.EnteredValue;

                return true;
            }
        }

        /// <summary>
        /// Appends a two-row, one-column table at the end of the document, with the logo in the top
        /// cell and the report line in the bottom cell. BeginUpdate and EndUpdate batch the
        /// changes.
        /// </summary>
        void InsertHeaderTable(Image logo, string reportName)
        {
            var document = RichEditor.Document;

            Table headerTable = document.Tables.Create(document.Range.End, 2, 1);
            headerTable.BeginUpdate();

            headerTable.Rows[0].FirstCell.PreferredWidthType = WidthType.Fixed;
            // Fixes the cell at 2 inches, which at 300 document units per inch comes to 600.
            headerTable.Rows[0].FirstCell.PreferredWidth = Units.InchesToDocumentsF(2f);
            headerTable.Style = document.TableStyles["headerTableStyle"];

            if (logo != null)
            {
                // With no logo, the top row stays empty but keeps its fixed width.
                document.Images.Insert(headerTable[0, 0].Range.Start, DocumentImageSource.FromImage(logo));
            }

            string printedTimeStr, headerText;
            // The printed time is the local clock at the moment the header is built.
            printedTimeStr = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

            // For reportName "CBC" this gives "REPORT : CBC      PRINTED : " followed by the time,
            // with six spaces between the two parts.
            headerText = "REPORT : " + reportName + "      " + "PRINTED : " + printedTimeStr;
            DocumentRange range = document.InsertText(headerTable.Rows[1].Cells[0].Range.Start, headerText);

            headerTable.EndUpdate();
        }

        /// <summary>
        /// Creates the centred, fixed-layout style only when no style of that name exists, so
        /// repeated calls never register it twice.
        /// </summary>
        void EnsureTableStyle()
        {
            var document = RichEditor.Document;
            if (document.TableStyles["headerTableStyle"] != null)
                return;

            document.BeginUpdate();

            TableStyle newTableStyle = document.TableStyles.CreateNew();
            newTableStyle.Alignment = ParagraphAlignment.Center;
            newTableStyle.TableLayout = TableLayoutType.Fixed;
            newTableStyle.Name = "headerTableStyle";
            document.TableStyles.Add(newTableStyle);

            document.EndUpdate();
        }


        #endregion
    }
}
