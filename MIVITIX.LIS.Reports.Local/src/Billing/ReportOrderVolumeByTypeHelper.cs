/*
 * Builds column metadata for order volume reports. Each definition pairs a ReportOrderVolumeType
 * with two header strings and a ShowTotal flag, and the catalog holds one preset definition per
 * volume type, created once when the catalog type is initialized.
 */
using System;
using MIVITIX.Core.BusinessLogic.Enums;

namespace Billing
{
    class ReportColumnDefinition
    {
        public ReportOrderVolumeType Type { get; set; }
        public string HeaderOne { get; set; }
        /// <summary>
        /// May be an empty string, as in the chemistry and hematology presets, rather than a repeat
        /// of HeaderOne.
        /// </summary>
        public string HeaderTwo { get; set; }
        public bool ShowTotal { get; set; }
    }

    static class ReportColumnCatalog
    {
        /// <summary>
        /// readonly fixes only the field's reference; because the properties have public setters,
        /// changing a property on this shared instance changes it for every reader.
        /// </summary>
        public static readonly ReportColumnDefinition TypeThreeColumn = new ReportColumnDefinition
        {
            Type = ReportOrderVolumeType.Chemistry,
            HeaderOne = "Chemistry Volume",
            HeaderTwo = "",
            ShowTotal = false,
        };

        public static readonly ReportColumnDefinition TypeTwoColumn = new ReportColumnDefinition
        {
            Type = ReportOrderVolumeType.Hematology,
            HeaderOne = "Hematology Volume",
            HeaderTwo = "",
            ShowTotal = false,
        };

        public static readonly ReportColumnDefinition TypeSevenColumn = new ReportColumnDefinition
        {
            Type = ReportOrderVolumeType.Immunology,
            HeaderOne = "Immunology Volume",
            HeaderTwo = "Immunology Volume",
            ShowTotal = false,
        };

        public static readonly ReportColumnDefinition TypeSixColumn = new ReportColumnDefinition
        {
            Type = ReportOrderVolumeType.Bacteriology,
            HeaderOne = "Bacteriology Volume",
            HeaderTwo = "Bacteriology Volume",
            ShowTotal = false,
        };

        public static readonly ReportColumnDefinition TypeFourColumn = new ReportColumnDefinition
        {
            Type = ReportOrderVolumeType.Serology,
            HeaderOne = "Serology Volume",
            HeaderTwo = "Serology Volume",
            ShowTotal = false,
        };

        /// <summary>
        /// The urine microscopy and urine chemistry presets carry identical headers, so only Type
        /// tells these two columns apart.
        /// </summary>
        public static readonly ReportColumnDefinition TypeEightColumn = new ReportColumnDefinition
        {
            Type = ReportOrderVolumeType.UrineMicroscopy,
            HeaderOne = "Urine Test Volume",
            HeaderTwo = "Urine Test Volume",
            ShowTotal = false,
        };

        public static readonly ReportColumnDefinition TypeOneColumn = new ReportColumnDefinition
        {
            Type = ReportOrderVolumeType.UrineChemistry,
            HeaderOne = "Urine Test Volume",
            HeaderTwo = "Urine Test Volume",
            ShowTotal = false,
        };

        /// <summary>
        /// The Total preset splits its caption across both headers, "Test" over "Test Volume"; like
        /// every preset here, ShowTotal is false.
        /// </summary>
        public static readonly ReportColumnDefinition TypeFiveColumn = new ReportColumnDefinition
        {
            Type = ReportOrderVolumeType.Total,
            HeaderOne = "Test",
            HeaderTwo = "Test Volume",
            ShowTotal = false,
        };
    }
}
