/*
 * Disposable report exporter contract. It configures the report through write-only setters for
 * report type, format and page size, a Parameters dictionary, a parent control and a set of
 * selected ids. It then prepares, validates, displays, reloads and exports the report. The caller
 * can also check HasData, IsReady and IsExportEnabled.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal interface IReportExporter : IDisposable
    {
        /// <summary>
        /// Criteria is read-only and typed as FormChangeGuard.
        /// </summary>
        FormChangeGuard Criteria { get; }
        /// <summary>
        /// ReportType, Format, PageWidth and PageHeight have setters only, so callers cannot read
        /// these values back through this interface.
        /// </summary>
        ReportTypeEnum ReportType { set; }
        ReportFormat Format { set; }
        void HandleEvent(object sender, EventArgs e);
        void Export();
        bool HasData();
        bool IsReady();
        /// <summary>
        /// By default the report is shown non-modally with refresh set to true.
        /// </summary>
        void Display(bool modal = false, bool refresh = true);
        /// <summary>
        /// Accepts null as a document id.
        /// </summary>
        void SetDocumentId(int? documentId);
        void SetIndex(int index);
        bool IsExportEnabled { get; }
        Control ParentControl { get; set; }
        /// <summary>
        /// Force defaults to false.
        /// </summary>
        void Reload(bool force = false);
        void RemoveAt(int id);
        void Reset();
        void Initialize();
        void SetVisible(bool visible);
        void SetRange(int start, int end);
        int PageWidth { set; }
        int PageHeight { set; }
        bool Validate();
        void SetModal(bool modal);
        void Prepare();
        void Finish();
        void SelectIds(ICollection<int> ids);
        Dictionary<string, object> Parameters { get; set; }
    }
}
