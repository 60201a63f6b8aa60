/*
 * Disposable contract for a report preview. Report type, format, width and height are write-only,
 * while an advanced panel and a dictionary of extra parameters can be both read and written. It
 * also covers showing, exporting, printing, paging and row selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

internal interface IReportPreview : IDisposable
{
    FormChangeGuard Viewer { get; }

    /// <summary>
    /// Write-only, so callers cannot read the value back through this interface.
    /// </summary>
    ReportTypeEnum ReportType { set; }

    ReportFormat Format { set; }

    /// <summary>
    /// Matches the EventHandler signature, so it can be attached directly to any standard event.
    /// </summary>
    void HandleChange(object sender, EventArgs e);
    void ResetView();
    bool IsReady();
    bool CanExport();
    /// <summary>
    /// Defaults are non-modal with refresh on.
    /// </summary>
    void Show(bool modal = false, bool refresh = true);
    void SetSelectedRow(int? rowId);
    void SetPageIndex(int index);

    bool IsLikeSecondary { get; }

    Control AdvancedPanel { get; set; }

    /// <summary>
    /// force defaults to false.
    /// </summary>
    void Apply(bool force = false);
    void SetCount(int value);
    void SetTotal(int value);
    void Export();
    void Print();
    void Close2();
    void SetVisible(bool visible);
    void Recalculate();
    void SetSize(int width, int height);

    int Width { set; }

    int Height { set; }

    bool ValidateInput();
    void SetReadOnlyMode(bool readOnly);
    void Reload();
    void Clear2();
    void SetSelectedIds(ICollection<int> ids);

    /// <summary>
    /// Holds named report parameters; SetParameter also sets a single named value.
    /// </summary>
    Dictionary<string, object> otherReportparams { get; set; }

    void SetParameter(string name, object value);
}
