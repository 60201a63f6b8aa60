/*
 * Shows one pathology report item in a DevExpress tab page, with the item's HTML result comment in
 * a read-only rich edit control, and keeps the tab caption in step with the item. Assigning Report
 * builds the control once and subscribes to the item's PropertyChanged events, which later refresh
 * the text or the caption. The tab kind is a PermissionFlags value: setting it, directly or
 * through ApplyReportStatus, may replace the caption. Dispose removes the subscription.
 */
using System;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using MIVITIX.Core.Shared.Enums;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq.Expressions;


namespace App.Billing
{
    class PathologyReportTab : XtraTabPage
    {
        private const string REPORT = "Report";
        private const string ADDENDUM = "Addendum";
        /// <summary>
        /// Set once by the Report setter and read by the event handler, IsDeleted and Dispose.
        /// </summary>
        private PathologyReportItem _selectedReport;
        /// <summary>
        /// Backing value for TabKind, which KindLabel and SetReportText read.
        /// </summary>
        private PermissionFlags _reportType;

        public PathologyReportTab()
        {
        }

        public PermissionFlags TabKind
        {
            get { return _reportType; }
            set
            {
                _reportType = value;
                SetReportText();
            }
        }

        public PathologyReportItem Report
        {
            get { return _selectedReport; }
            set
            {
                // Once the control exists, later assignments are ignored completely, so the tab
                // stays bound to its first item. Assigning null the first time throws when
                // subscribing, before any control is added.
                if (Controls.ContainsKey("rtbReport")) { return; }

                _selectedReport = value;
                _selectedReport.PropertyChanged += OnReportPropertyChanged;

                // The initializer assigns in listed order, so Modified is cleared after the HTML
                // is loaded.
                var richEdit = new DevExpress.XtraRichEdit.RichEditControl
                {
                    Dock = DockStyle.Fill,
                    HtmlText = _selectedReport.ResultComment,
                    Modified = false,
                    ReadOnly = true,
                    Name = "rtbReport"
                };
                richEdit.LookAndFeel.UseDefaultLookAndFeel = false;

                Controls.Add(richEdit);

                // An item that is already deleted gets the prefix on whatever caption the tab
                // holds at this point.
                if (_selectedReport.Deleted)
                    ReportDeleted(true);
            }
        }

        public bool IsDeleted
        {
            get
            {
                PathologyReportItem selectedReport = this._selectedReport;
                // With no report assigned, the tab reads as not deleted; the setter, however,
                // needs a report.
                if (selectedReport == null)
                    return false;
                return this._selectedReport.Deleted;
            }
            set
            {
                this._selectedReport.Deleted = value;
                // Setting true twice prefixes the caption twice; clearing removes every occurrence
                // of the deleted prefix.
                ReportDeleted(value);
            }
        }

        public string KindLabel
        {
            get
            {
                // Delete maps to "Report" and Print to "Addendum"; every other kind, including
                // those set by ApplyReportStatus, yields an empty string.
                switch (TabKind)
                {
                    case PermissionFlags.Delete:
                        {
                            return REPORT;
                        }
                    case PermissionFlags.Print:
                        {
                            return ADDENDUM;
                        }
                    default:
                        {
                            return string.Empty;
                        }
                }
            }
        }
        public void ApplyReportStatus(PathologyReportStatus reportStatus)
        {
            // Example: Final sets Admin. An unlisted status reassigns the current kind, which
            // still runs SetReportText.
            TabKind =
                    reportStatus == PathologyReportStatus.Preliminary
                    ? PermissionFlags.Read
                    : reportStatus == PathologyReportStatus.Final
                    ? PermissionFlags.Admin
                    : reportStatus == PathologyReportStatus.Corrected
                    ? PermissionFlags.Write
                    : reportStatus == PathologyReportStatus.Amended
                    ? PermissionFlags.Export
                    : reportStatus == PathologyReportStatus.Updated
                    ? PermissionFlags.Create
                    : reportStatus == PathologyReportStatus.Appended
                    ? PermissionFlags.Approve
                    : this.TabKind;
        }

        private void ReportDeleted(bool deleted)
        {
            // Example: caption "Report A" becomes the label, then " (Deleted): ", then "Report A";
            // clearing turns it back into "Report A", with surrounding spaces trimmed.
            if (deleted)
                this.Text = ReportStrings.DeletedTabLabel + " (Deleted): " + this.Text;
            else
                this.Text = (Text.Replace(ReportStrings.DeletedTabLabel + " (Deleted): ", string.Empty)).Trim();
        }

        private void SetReportText()
        {
            // Only Delete and Print replace the caption; other kinds leave Text unchanged.
            switch (_reportType)
            {
                case PermissionFlags.Delete:
                    {
                        this.Text = ReportStrings.NewReportTabLabel;
                        break;
                    }
                case PermissionFlags.Print:
                    {
                        this.Text = ReportStrings.NewAddendumTabLabel;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void OnReportPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared as strings, so only ResultComment and ReportName
            // notifications have an effect.
            if (ExpressionHelper
                .GetPropertyName<PathologyReportItem>(r => r.ResultComment)
                .Equals(e.PropertyName))
            {
                var richEdit = Controls["rtbReport"] as RichEditControl;
                if (richEdit != null) { richEdit.HtmlText = _selectedReport.ResultComment; }
            }
            else if (ExpressionHelper
                     .GetPropertyName<PathologyReportItem>(r => r.ReportName)
                     .Equals(e.PropertyName))
            {
                // Replaces the whole caption, so any deleted prefix is dropped.
                Text = _selectedReport.ReportName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_selectedReport != null)
                {
                    // The item's event holds a reference to this tab, so without unsubscribing a
                    // longer-lived item would keep the disposed tab reachable and keep calling its
                    // handler.
                    _selectedReport.PropertyChanged -= OnReportPropertyChanged;
                }
            }
            base.Dispose(disposing);
        }
    }
}
