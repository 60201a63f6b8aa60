/*
 * Describes one report's settings as plain mutable properties and builds two fixed catalogues in
 * code: a standard set, and a larger set that appends fax-enabled variants. The properties carry
 * no validation or change logic, so any value, including a null name or category, is kept as
 * given. Names and categories are fetched through ResourceStrings.GetString2 each time a catalogue
 * is built, and report types are cast from integers into ReportTypeEnum. Every call builds fresh
 * objects, so editing a returned definition does not alter later results.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Representa a definição de um relatório e suas configurações.
    /// </summary>
    class ReportDefinition
    {
        private const string ResultsCategory = "RESULTS";

        /// <summary>
        /// Backing fields for the properties below. Each field is read and written only through its
        /// property, with no checks.
        /// </summary>
        private string reportName;
        private ReportTypeEnum reportType;
        private string category;
        /// <summary>
        /// None of the catalogue entries assign this, so every built-in definition leaves it null.
        /// </summary>
        private int? customReport;
        private bool templateCustomReport;
        private bool reportRules;
        /// <summary>
        /// Defaults to false when an initializer leaves it out, which two standard entries do.
        /// </summary>
        private bool fax;
        /// <summary>
        /// Catalogue entries use values from 0 to 3. Nothing in this class compares or increments
        /// them.
        /// </summary>
        private int version;
        private bool active;

        /// <summary>
        /// Nome do relatório.
        /// </summary>
        public string ReportName
        {
            get
            {
                return reportName;
            }
            set
            {
                // Stored without trimming or a null check; ToString returns exactly this value.
                reportName = value;
            }
        }

        /// <summary>
        /// Tipo de relatório (valor do enum).
        /// </summary>
        public ReportTypeEnum ReportType
        {
            get
            {
                return reportType;
            }
            set
            {
                // Any integer cast to ReportTypeEnum is accepted here, as the catalogues do, even
                // one with no named enum member.
                reportType = value;
            }
        }

        /// <summary>
        /// Categoria do relatório.
        /// </summary>
        public string Category
        {
            get
            {
                return category;
            }
            set
            {
                // The catalogues fill this from four resource ids (7124, 7205, 7372, 7659), so
                // entries built from the same id share a category.
                category = value;
            }
        }

        /// <summary>
        /// Identificador do relatório personalizado (pode ser null se não houver).
        /// </summary>
        public int? CustomReport
        {
            get
            {
                return customReport;
            }
            set
            {
                customReport = value;
            }
        }

        /// <summary>
        /// Every entry in both catalogues sets this to true.
        /// </summary>
        public bool TemplateCustomReport
        {
            get
            {
                return templateCustomReport;
            }
            set
            {
                templateCustomReport = value;
            }
        }

        /// <summary>
        /// Set per entry, and entries with the same ReportType can differ here. The standard and
        /// added definitions for type 113 are one example: true in the first, false in the second.
        /// </summary>
        public bool ReportRules
        {
            get
            {
                return reportRules;
            }
            set
            {
                reportRules = value;
            }
        }

        /// <summary>
        /// In the standard list only one entry sets this true, the second of the two type-176
        /// entries. Every entry that GetAllReports appends sets it true.
        /// </summary>
        public bool Fax
        {
            get
            {
                return fax;
            }
            set
            {
                fax = value;
            }
        }

        /// <summary>
        /// Versão do relatório.
        /// </summary>
        public int Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
        /// <summary>
        /// Every built-in entry sets this to true.
        /// </summary>
        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
            }
        }

        /// <summary>
        /// Retorna uma lista estática dos itens.
        /// </summary>
        public static IEnumerable<ReportDefinition> GetStandardReports()
        {
            // Builds 24 new definitions on each call, in the fixed order written. ReportType is
            // not unique here: type 176 appears twice, both at version 0, once with Fax false and
            // once with Fax true. A lookup by type alone can therefore return either of the two.
            return new List<ReportDefinition>
            {
                new ReportDefinition
                {
                    // Name and category are read through ResourceStrings.GetString2 when the list
                    // is built. This entry and the next are the standard ones at Version 2; the
                    // rest use 0, 1 or 3.
                    ReportName = ResourceStrings.GetString2(7087),
                    ReportType = (ReportTypeEnum)106,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 2,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7139),
                    ReportType = (ReportTypeEnum)107,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 2,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7186),
                    ReportType = (ReportTypeEnum)108,
                    Category = ResourceStrings.GetString2(7205),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7218),
                    ReportType = (ReportTypeEnum)120,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7251),
                    ReportType = (ReportTypeEnum)121,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7302),
                    ReportType = (ReportTypeEnum)128,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7341),
                    ReportType = (ReportTypeEnum)109,
                    Category = ResourceStrings.GetString2(7372),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7397),
                    ReportType = (ReportTypeEnum)113,
                    Category = ResourceStrings.GetString2(7372),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7438),
                    ReportType = (ReportTypeEnum)122,
                    Category = ResourceStrings.GetString2(7372),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7489),
                    ReportType = (ReportTypeEnum)123,
                    Category = ResourceStrings.GetString2(7372),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7528),
                    ReportType = (ReportTypeEnum)124,
                    Category = ResourceStrings.GetString2(7372),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7585),
                    ReportType = (ReportTypeEnum)168,
                    Category = ResourceStrings.GetString2(7372),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7628),
                    ReportType = (ReportTypeEnum)140,
                    Category = ResourceStrings.GetString2(7659),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7684),
                    ReportType = (ReportTypeEnum)133,
                    Category = ResourceStrings.GetString2(7659),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7713),
                    ReportType = (ReportTypeEnum)142,
                    Category = ResourceStrings.GetString2(7659),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7744),
                    ReportType = (ReportTypeEnum)173,
                    Category = ResourceStrings.GetString2(7372),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 3,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7793),
                    ReportType = (ReportTypeEnum)176,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 0,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7872),
                    ReportType = (ReportTypeEnum)176,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = true,
                    Version = 0,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7947),
                    ReportType = (ReportTypeEnum)177,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 0,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(7982),
                    ReportType = (ReportTypeEnum)137,
                    Category = ResourceStrings.GetString2(7205),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8021),
                    ReportType = (ReportTypeEnum)180,
                    Category = ResourceStrings.GetString2(7205),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8050),
                    ReportType = (ReportTypeEnum)182,
                    Category = ResourceStrings.GetString2(7659),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8097),
                    ReportType = (ReportTypeEnum)174,
                    Category = ResourceStrings.GetString2(7659),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8132),
                    ReportType = (ReportTypeEnum)184,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = false,
                    Version = 1,
                    Active = true
                },
            };
        }

        /// <summary>
        /// Returns 31 definitions: the 24 standard ones first, then seven fax-enabled variants in
        /// the order written. Nothing sorts the result or removes entries that share a type.
        /// </summary>
        public static IEnumerable<ReportDefinition> GetAllReports()
        {
            // ToList copies the standard entries into a List so that AddRange can append to it.
            // Because GetStandardReports builds new objects on each call, nothing another caller
            // holds is changed.
            var reports = GetStandardReports().ToList();
            // Each added entry repeats the ReportType, Category and Version of a standard entry
            // but sets Fax to true, for types 106, 107, 108, 120, 121, 128 and 113. For example,
            // type 106 then appears twice: once with Fax false from the standard list and once
            // with Fax true from here, both at Version 2 in category 7124. For type 113,
            // ReportRules is also false here, whereas the standard entry has true.
            reports.AddRange(new List<ReportDefinition>
            {
                new ReportDefinition
                {
                    // The name comes from its own resource id, separate from the id used by the
                    // standard entry of the same type.
                    ReportName = ResourceStrings.GetString2(8185),
                    ReportType = (ReportTypeEnum)106,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = true,
                    Version = 2,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8230),
                    ReportType = (ReportTypeEnum)107,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = true,
                    Version = 2,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8287),
                    ReportType = (ReportTypeEnum)108,
                    Category = ResourceStrings.GetString2(7205),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = true,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8314),
                    ReportType = (ReportTypeEnum)120,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = true,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8355),
                    ReportType = (ReportTypeEnum)121,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = true,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8414),
                    ReportType = (ReportTypeEnum)128,
                    Category = ResourceStrings.GetString2(7124),
                    TemplateCustomReport = true,
                    ReportRules = true,
                    Fax = true,
                    Version = 1,
                    Active = true
                },
                new ReportDefinition
                {
                    ReportName = ResourceStrings.GetString2(8461),
                    ReportType = (ReportTypeEnum)113,
                    Category = ResourceStrings.GetString2(7372),
                    TemplateCustomReport = true,
                    ReportRules = false,
                    Fax = true,
                    Version = 1,
                    Active = true
                },
            });
            // The List is returned typed as IEnumerable; a new one is built on every call.
            return reports;
        }
        public override string ToString()
        {
            // String conversion shows the report name, and a definition whose name was never set
            // yields null.
            return ReportName;
        }
    }
}
