/*
 * Writes rows of data objects to an xlsx file through the DevExpress export API. ExcelExport
 * writes everything to one sheet, and ExcelExportDetailed writes one sheet or one sheet per
 * distinct client name or collection date. Both create or overwrite the file, sort rows by Id
 * descending and pass each group to CreateSpreadsheet. CreateSpreadsheet writes the column widths,
 * a frozen header row from columnNames, then one row per object whose cells are read by reflection
 * from fieldNames, and finally sets an auto filter.
 */
using DevExpress.Export;
using DevExpress.Export.Xl;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.Shared.Enums.ExcelExport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace LIS.Express.Helpers
{
    public static class OfficeFileApiHelper
    {
        public const string FontFamily = "Century Gothic";
        /// <summary>
        /// This is a .NET format string applied to date cells, giving month/day/year with a 12-hour
        /// time and AM/PM.
        /// </summary>
        private const string DateFormat = "MM/dd/yyyy hh:mm tt";

        public static void ExcelExport<TInfo>(IEnumerable<object> inboundData, List<string> columnNames, List<string> fieldNames, string filePath, int columnWidth = 150,
            Func<string, XlCellFormatting> customCellFormatting = null)
            where TInfo : LISDTO
        {
            // Cast is deferred, so an item that is not a TInfo throws only when CreateSpreadsheet
            // enumerates the rows, after the file has already been created.
            var data = inboundData.Cast<TInfo>();
            var exporter = XlExport.CreateExporter(XlDocumentFormat.Xlsx);
            // The document is disposed inside the stream's using block, so its contents are
            // written before the stream closes.
            using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
            {
                using (var cdx = exporter.CreateDocument(fs))
                {
                    // An empty sheet name makes CreateSpreadsheet keep the exporter's default
                    // sheet name.
                    CreateSpreadsheet(cdx, string.Empty, data.OrderByDescending(x => x.Id), columnNames, fieldNames, columnWidth, customCellFormatting);
                }
            }
        }

        public static void ExcelExportDetailed(IEnumerable<ExcelExportDataDTO> data, WorksheetMode worksheetMode, List<string> columnNames, List<string> fieldNames, string filePath, int columnWidth = 150,
            Func<string, XlCellFormatting> customCellFormatting = null)
        {
            var exporter = XlExport.CreateExporter(XlDocumentFormat.Xlsx);
            using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
            {
                using (var cdx = exporter.CreateDocument(fs))
                {
                    switch (worksheetMode)
                    {
                        case WorksheetMode.SingleSheet:
                            CreateSpreadsheet(cdx, string.Empty, data.OrderByDescending(x => x.Id), columnNames, fieldNames, columnWidth, customCellFormatting);
                            break;
                        case WorksheetMode.ClientName:
                            // Each distinct client name gets its own sheet, and data is filtered
                            // again for every name. A null or empty client name leaves that sheet
                            // with its default name.
                            foreach (var sheetName in data.Select(x => x.ClientName).Distinct())
                            {
                                var filteredData = data.Where(x => x.ClientName == sheetName).OrderByDescending(x => x.Id).ToList();
                                CreateSpreadsheet(cdx, sheetName, filteredData, columnNames, fieldNames, columnWidth, customCellFormatting);
                            }

                            break;
                        case WorksheetMode.CollectionDate:
                            foreach (var sheetName in data.Select(x => x.CollectionDateDisplay).Distinct())
                            {
                                var filteredData = data.Where(x => x.CollectionDateDisplay == sheetName).OrderByDescending(x => x.Id).ToList();
                                // Unlike the client-name branch, an empty or null date label gets
                                // the sheet name "Empty".
                                CreateSpreadsheet(cdx, string.IsNullOrEmpty(sheetName) ? "Empty" : sheetName, filteredData, columnNames, fieldNames, columnWidth, customCellFormatting);
                            }
                            break;
                        default:
                            // An unknown mode writes no sheets, but the file at filePath has
                            // already been created.
                            return;
                    }
                }
            }
        }

        private static void CreateSpreadsheet<CheckData>(IXlDocument document, string sheetName, IEnumerable<CheckData> data, List<string> columnNames, List<string> fieldNames, int columnWidth,
            Func<string, XlCellFormatting> customCellFormatting = null)
            where CheckData : LISDTO
        {
            using (var sheet = document.CreateSheet())
            {
                if (!string.IsNullOrEmpty(sheetName))
                {
                    // Excel limits sheet names to 31 characters, so a 40-character name keeps only
                    // its first 31.
                    sheet.Name = sheetName.Substring(0, sheetName.Length > 31 ? 31 : sheetName.Length);
                }

                //Columns
                sheet.SplitPosition = new XlCellPosition(0, 1); //First row (header) is locked. 
                // The number of columns follows columnNames, while the number of data cells in
                // each row follows fieldNames.
                columnNames.ForEach(col =>
                {
                    using (var column = sheet.CreateColumn())
                    {
                        column.WidthInPixels = columnWidth;
                    }
                });

                //Cell Formatting
                var defaultCellFormatting = GetDefaultCellFormatting();
                // These formatting objects are built once per sheet and shared by every cell in
                // it.
                var defaultDateTimeCellFormatting = GetDateTimeCellFormatting();
                var headerCellFormatting = new XlCellFormatting();
                // The header starts as a copy of the default so it inherits the font and wrapping,
                // then adds bold Light1 theme text on an Accent1 fill.
                headerCellFormatting.CopyFrom(defaultCellFormatting);
                headerCellFormatting.Font.Bold = true;
                headerCellFormatting.Font.Color = XlColor.FromTheme(XlThemeColor.Light1, 0.0);
                headerCellFormatting.Fill = XlFill.SolidFill(XlColor.FromTheme(XlThemeColor.Accent1, 0.0));

                //Headers
                using (var headerRow = sheet.CreateRow())
                {
                    foreach (var columnName in columnNames)
                    {
                        using (var headerCell = headerRow.CreateCell())
                        {
                            headerCell.Value = columnName;
                            headerCell.ApplyFormatting(headerCellFormatting);
                        }
                    }
                }

                //Data
                foreach (var row in data)
                {
                    using (var tableRow = sheet.CreateRow())
                    {
                        foreach (var fieldName in fieldNames)
                        {
                            using (var tableCell = tableRow.CreateCell())
                            {
                                // The property is looked up on the declared type CheckData, not on
                                // the row's runtime type. An unknown field name gives a null
                                // property and therefore an empty cell.
                                var propertyInfo = typeof(CheckData).GetProperty(fieldName);
                                var propertyValue = propertyInfo?.GetValue(row);
                                XlCellFormatting xlCellFormatting;
                                // DateTime values stay as dates so that DateFormat applies to
                                // them. Every other value, numbers included, is written as its
                                // ToString text.
                                if (propertyValue is DateTime dateTime)
                                {
                                    tableCell.Value = dateTime;
                                    xlCellFormatting = defaultDateTimeCellFormatting;
                                }
                                else
                                {
                                    tableCell.Value = propertyValue?.ToString();
                                    xlCellFormatting = defaultCellFormatting;
                                }

                                //Formatting
                                xlCellFormatting = customCellFormatting?.Invoke(fieldName) ?? xlCellFormatting;

                                tableCell.ApplyFormatting(xlCellFormatting);
                            }
                        }
                    }
                }

                // This is set after all rows are written, so the filter range includes the header
                // and every data row.
                sheet.AutoFilterRange = sheet.DataRange;
            }
        }

        /// <summary>
        /// Returns a new instance on each call, using FontFamily with wrapped text.
        /// </summary>
        private static XlCellFormatting GetDefaultCellFormatting()
        {
            return new XlCellFormatting
            {
                //Font
                Font = new XlFont
                {
                    Name = OfficeFileApiHelper.FontFamily,
                    SchemeStyle = XlFontSchemeStyles.None
                },
                //Alignment
                Alignment = new XlCellAlignment
                {
                    WrapText = true
                }
            };
        }

        /// <summary>
        /// Uses the same font and wrapping as the default, plus left alignment and DateFormat as
        /// the date format.
        /// </summary>
        private static XlCellFormatting GetDateTimeCellFormatting()
        {
            return new XlCellFormatting
            {
                //Font
                Font = new XlFont
                {
                    Name = OfficeFileApiHelper.FontFamily,
                    SchemeStyle = XlFontSchemeStyles.None
                },
                //Alignment
                Alignment = new XlCellAlignment
                {
                    HorizontalAlignment = XlHorizontalAlignment.Left,
                    WrapText = true,
                },
                IsDateTimeFormatString = true,
                NetFormatString = OfficeFileApiHelper.DateFormat
            };
        }
    }
}
