/*
 * Builds pathology report content inside a rich-edit document. Each pathology part becomes a table
 * at the caret that holds its code line, its RTF description and, when allowed, its images. Images
 * are scaled by FitSizeToWidth, and every table gets one named style that EnsureTableStyle adds
 * only if the document lacks it. InsertPartsWithImages lays images in a three-column grid below
 * two merged caption rows, while InsertReportParts puts one image per row with the caption at the
 * top of the first cell. The event handlers insert either results chosen in a results dialog, a
 * field label with its resolved value, or comments picked in a comment dialog.
 */
using DevExpress.Office.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PathologyReportForm : ScannerForm
    {
        #region Pathology methods

        /// <summary>
        /// Row 0 takes the code line and row 1 the description; after merging, each of these two
        /// rows is one cell spanning all three columns. Image rows start at index 2, and a resource
        /// string is appended at the document end after each table.
        /// </summary>
        private void InsertPartsWithImages(IEnumerable<PathologyPartDTO> parts, bool showImages, Document doc)
        {
            foreach (var pathologyPart in parts)
            {
                // Images with null bytes are dropped. If nothing is left, or showImages is false,
                // the table has only the two caption rows.
                var images = pathologyPart.Images.Where(pathologyPart_ => pathologyPart_.Image != null).ToList();
                var hasImageRows = images.Count > 0 && showImages;
                // With images, one image row is created up front and more are added while placing
                // them. For example, five images give rows 2 and 3, with images one to three in
                // row 2 and four to five in row 3.
                var rowsCnt = hasImageRows ? 3 : 2;

                var selectionStart = doc.CaretPosition;
                var table = doc.Tables.Create(selectionStart, rowsCnt, 3);

                table.BeginUpdate();
                {
                    // The widths are set on row 0 only, giving three fixed 2.2-inch columns (6.6
                    // inches in all).
                    table.Rows[0].FirstCell.PreferredWidthType = WidthType.Fixed;
                    table.Rows[0].FirstCell.PreferredWidth = Units.InchesToDocumentsF(2.2f);
                    table.Rows[0].Cells[1].PreferredWidthType = WidthType.Fixed;
                    table.Rows[0].Cells[1].PreferredWidth = Units.InchesToDocumentsF(2.2f);
                    table.Rows[0].LastCell.PreferredWidthType = WidthType.Fixed;
                    table.Rows[0].LastCell.PreferredWidth = Units.InchesToDocumentsF(2.2f);
                    // The style is created first so that looking it up by name finds it.
                    EnsureTableStyle(doc);
                    table.Style = doc.TableStyles[ResourceStrings.GetString2(222984)];

                    if (hasImageRows)
                    {
                        var columnIndex = 0;
                        var rowIndex = 2;
                        foreach (var image in images)
                        {
                            // After the third column is filled, a row is inserted after the
                            // current one and placement wraps to its first cell.
                            if (columnIndex == 3)
                            {
                                table.Rows.InsertAfter(rowIndex);
                                rowIndex++;
                                columnIndex = 0;
                            }

                            var stream = new MemoryStream(image.Image);
                            var img = doc.Images.Insert(table.Rows[rowIndex].Cells[columnIndex].Range.Start, DocumentImageSource.FromStream(stream));
                            // Images are capped at 550 units wide. For example, 1100x800 becomes
                            // 550x400.
                            img.Size = FitSizeToWidth(img.OriginalSize, 550);
                            columnIndex++;
                        }
                    }

                    // Merging happens only after the images are placed, so the column indices used
                    // above refer to the unmerged three-cell rows.
                    table.MergeCells(table.Rows[0].Cells[0], table.Rows[0].Cells[2]);
                    table.MergeCells(table.Rows[1].Cells[0], table.Rows[1].Cells[2]);

                    // The code line goes to the start of row 0 and the description to the start
                    // of row 1.
                    var captionTxtPos = doc.InsertRtfText(table.Rows[1].Cells[0].Range.Start, pathologyPart.Description);
                    var captionE = doc.InsertSingleLineText(table.Rows[0].Cells[0].Range.Start, pathologyPart.Code + ResourceStrings.GetString2(6579));

                    table.EndUpdate();

                    var pos = doc.InsertSingleLineText(doc.Range.End, ResourceStrings.GetString2(6227));
                }
            }
        }
        /// <summary>
        /// Builds a single fixed 6.5-inch column table per part, with one image per row. The
        /// caption text is placed at the start of the first cell, ahead of the first image.
        /// </summary>
        private void InsertReportParts(IList<PathologyPartDTO> parts, bool showImages)
        {
            var doc = RichEditor.Document;

            foreach (var pathologyPart in parts)
            {
                var noValue = pathologyPart.Images.Where(pathologyPart_ => pathologyPart_.Image != null).ToList();
                // For example, three shown images give three rows; no images, or hidden images,
                // give one row for the caption alone.
                var rowsCnt = noValue.Count > 0 && showImages ? noValue.Count : 1;
                Table table;
                try
                {
                    var selectionStart = doc.CaretPosition;

                    table = doc.Tables.Create(selectionStart, rowsCnt, 1);
                }
                catch (Exception ex)
                {
                    // A part whose table cannot be created is logged and skipped, so the remaining
                    // parts are still inserted.
                    LISLogger.WriteErrorLog(ex);
                    continue;
                }

                table.BeginUpdate();
                {
                    table.Rows[0].FirstCell.PreferredWidthType = WidthType.Fixed;
                    table.Rows[0].FirstCell.PreferredWidth = Units.InchesToDocumentsF(6.5f);
                    EnsureTableStyle(doc);
                    table.Style = doc.TableStyles[ResourceStrings.GetString2(222984)];

                    // Image cells get 3 mm of padding on the top, bottom and left sides.
                    const int padding = 3;
                    var imagePadding = Units.MillimetersToDocumentsF(padding);

                    if (noValue.Count > 0 && showImages)
                    {
                        var rowIndex = 0;
                        foreach (var image in noValue)
                        {
                            table.Rows[rowIndex].FirstCell.TopPadding = imagePadding;
                            table.Rows[rowIndex].FirstCell.BottomPadding = imagePadding;
                            table.Rows[rowIndex].FirstCell.LeftPadding = imagePadding;

                            var stream = new MemoryStream(image.Image);
                            var img = doc.Images.Insert(table[rowIndex, 0].Range.Start, DocumentImageSource.FromStream(stream));
                            // Images are capped at 700 units wide. For example, 1400x900 becomes
                            // 700x450.
                            img.Size = FitSizeToWidth(img.OriginalSize, 700);
                            rowIndex++;
                        }
                    }

                    // Both inserts target the same cell start. The description lands before the
                    // image, and the code line is then inserted before the description, giving the
                    // order code, description, image.
                    var captionTxtPos = doc.InsertRtfText(table.Rows[0].Cells[0].Range.Start, pathologyPart.Description);
                    var captionE = doc.InsertSingleLineText(table.Rows[0].Cells[0].Range.Start, pathologyPart.Code + ResourceStrings.GetString2(6579));

                    table.EndUpdate();

                    var pos = doc.InsertSingleLineText(doc.Range.End, ResourceStrings.GetString2(6227));
                }
            }
        }
        /// <summary>
        /// Scales to maxWidth while keeping the aspect ratio: the height is multiplied by
        /// maxWidth/width. Images that are already narrow enough are returned unchanged and never
        /// enlarged.
        /// </summary>
        private SizeF FitSizeToWidth(SizeF oldSize, float maxWidth)
        {
            float width = oldSize.Width;

            if (width <= maxWidth)
            {
                return oldSize;
            }

            float height = oldSize.Height * maxWidth / width;
            return new SizeF(maxWidth, height);
        }
        private void EnsureTableStyle(Document doc, bool fillLastRowBorders = false, bool dottedHorizontalBorders = false, bool dottedVerticalBorders = false)
        {
            // The early return means the border flags only affect the style when it is first
            // created. Both report methods call this with the defaults, so no dotted or bottom
            // borders are added.
            if (doc.TableStyles[ResourceStrings.GetString2(222984)] != null) return;

            doc.BeginUpdate();
            var report_all = doc.TableStyles.CreateNew();
            if (dottedHorizontalBorders)
            {
                report_all.TableBorders.InsideHorizontalBorder.LineStyle = TableBorderLineStyle.Dotted;
            }
            if (dottedVerticalBorders)
            {
                report_all.TableBorders.InsideVerticalBorder.LineStyle = TableBorderLineStyle.Dotted;
            }

            if (fillLastRowBorders)
            {
                report_all.TableBorders.Bottom.LineStyle = TableBorderLineStyle.Single;
            }

            // A fixed layout keeps the preferred cell widths set by the callers from being
            // auto-resized.
            report_all.TableLayout = TableLayoutType.Fixed;
            report_all.Name = ResourceStrings.GetString2(222984);
            doc.TableStyles.Add(report_all);
            doc.EndUpdate();
        }

        #endregion

        #region Events

        private void OnReportListItemClick(object sender, ListItemClickEventArgs e)
        {
            // Clicks from anything other than a BarListItem are ignored.
            if (!(sender is BarListItem item)) return;

            var selected = item.Strings[e.Index];

            // One specific entry opens the results dialog; every other entry is treated as a field
            // name and inserted with its value.
            if (selected == ResourceStrings.GetString2(223025))
            {
                // The splash covers the time taken to build the results window and is closed
                // before that window is shown.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                using (var normalResultsWin_ = OrderResultGridConfigurator.CreateDisabledForPatient(currentPatient.PatientId))
                {
                    SplashHelper.CloseSplash(true);
                    // What gets inserted depends only on which result collections are non-empty,
                    // not on dialogResult.
                    DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(normalResultsWin_, this);

                    // Result groups are inserted in a fixed order: pending, standard,
                    // microbiology, pathology, then reported. Reported results go through
                    // BuildSummaryText and microbiology through BuildMicrobiologyText.
                    if (normalResultsWin_.PendingResults.Any())
                    {
                        var pendingResultsString_ = BuildResultsText(normalResultsWin_.PendingResults, true);
                        InsertContent(pendingResultsString_, ContentFormat.Primary);
                    }

                    if (normalResultsWin_.StandardResults.Any())
                    {
                        var standardResultsString_ = BuildResultsText(normalResultsWin_.StandardResults, true);
                        InsertContent(standardResultsString_, ContentFormat.Primary);
                    }

                    if (normalResultsWin_.MicrobiologyResults.Any())
                    {
                        var microbiologyResultsString_ = BuildMicrobiologyText(normalResultsWin_.MicrobiologyResults, true);
                        InsertContent(microbiologyResultsString_, ContentFormat.Primary);
                    }

                    if (normalResultsWin_.PathologyResults.Any())
                    {
                        var pathologyResultsString_ = BuildResultsText(normalResultsWin_.PathologyResults, true);
                        InsertContent(pathologyResultsString_, ContentFormat.Primary);
                    }

                    if (normalResultsWin_.ReportedResults.Any())
                    {
                        var reportedResultsString_ = BuildSummaryText(normalResultsWin_.ReportedResults, true);
                        InsertContent(reportedResultsString_, ContentFormat.Primary);
                    }
                }
            }
            else
            {
                var fieldValue_ = ResolveField(selected);
                // The inserted text is the label, a resource separator, the resolved value and a
                // resource suffix, all in the secondary format.
                InsertContent(selected + ResourceStrings.GetString2(13297) + fieldValue_ + ResourceStrings.GetString2(6227), ContentFormat.Secondary);
            }
        }

        private void OnAddCommentItemClick(object sender, ItemClickEventArgs e)
        {
            using (var commentForm = new CommentEditForm())
            {
                var dr = WinFormsHelpers.ShowDialogTracked(commentForm, this);

                // Without a selected id nothing is inserted, whatever the dialog returned.
                if (!commentForm.SelectedId.HasValue) return;

                var comments = commentForm.GetComments();

                // Each comment's formatted description is inserted as rich text in the order
                // GetComments returns them.
                foreach (var c in comments)
                {
                    InsertRichText(c.DescriptionFormatted);
                }
            }
        }

        #endregion
    }
}
