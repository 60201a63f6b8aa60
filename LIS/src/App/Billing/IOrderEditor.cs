/*
 * Disposable editor contract for orders: open and close, status and mode changes, save or cancel,
 * report display, and exposure of selected and visible ids with a selection event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

internal interface IOrderEditor : IDisposable
{
    void Open();
    void Close();
    void SetStatus(EntityStatus status);
    void Save();
    void Cancel();
    void SetMode(GridDefinition mode);

    /// <summary>
    /// Every parameter after owner is optional; preview defaults to false.
    /// </summary>
    void ShowReport(Form owner, ReportTypeEnum reportType = default, ReportFormat format = default,
        Dictionary<string, object> parameters = null, bool preview = false);

    IEnumerable<int> Selection { get; set; }

    IEnumerable<int> VisibleIds { get; }

    event RowActionHandler ItemSelected;
}
