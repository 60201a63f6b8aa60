/*
 * Defines a disposable host for reports and their grid that prints, exports, locks, navigates and
 * toggles column and bar-item visibility, and exposes selected and visible ids, read-only state
 * and data source type.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal interface IReportHost : IDisposable
    {
        /// <summary>
        /// readOnly defaults to true, so calling SetReadOnly() with no argument passes true.
        /// </summary>
        void SetReadOnly(bool readOnly = true);
        void Hide();
        void ResetLayout();
        void SetStatus(EntityStatus status);
        /// <summary>
        /// Every parameter after owner is optional: reportType defaults to its zero value,
        /// reportFormat to the value cast from 1, parameters to null and preview to false.
        /// </summary>
        void PrintReport(Form owner, ReportTypeEnum reportType = default(ReportTypeEnum), ReportFormat reportFormat = (ReportFormat)1, Dictionary<string, object> parameters = null, bool preview = false);
        void ExportReport(Form owner, IEnumerable<int> ids, string path);
        void SetColumnsVisibility(bool visible, IEnumerable<string> columnNames);
        void SetBarItemVisibility(BarItemVisibility visibility, IEnumerable<string> itemNames);
        void Print();
        void Lock();
        void Unlock();
        void Reset();
        void Commit();
        void GoToIndex(int index);
        void Navigate(Action<INavigatableControl> action);
        /// <summary>
        /// CanClose takes a GridMode, so whether closing is allowed can depend on the mode passed
        /// in.
        /// </summary>
        bool CanClose(GridMode mode);
        IEnumerable<int> SelectedIds { get; }
        IEnumerable<int> VisibleIds { get; }
        bool IsReadOnly { get; }
        GridDataSourceType DataSourceType { get; }
    }
}
