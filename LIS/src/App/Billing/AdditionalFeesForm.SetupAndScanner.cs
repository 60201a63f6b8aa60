/*
 * Customises the inherited result-entry screen for additional fees by adding a bottom-docked tab
 * panel, a "Still pending" checkbox and barcode-scanner handling. Scanned barcodes with data are
 * queued, and each one starts a background run of the base class's pending-barcode processing
 * under the form's cancellation token. Plug-and-play scanner events other than detachment re-apply
 * scanner state on the UI thread. A static helper reports whether any scanner is attached and logs
 * each one's details.
 */
using System;

namespace App.Billing
{
    partial class AdditionalFeesForm : ResultEntryForm3
    {
        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Added to ActionPanel and docked to its bottom in InitializeComponent.
        /// </summary>
        private ReportTabsControl dataService;
        // Methods
        protected override int GetPollIntervalMs()
        {
            return Preferences.PathologyMaxAllowedOrdersResultEntry;
        }
        protected override void OnBarcodeScanned(MIVITIX.LIS.Zebra.Scanners.BarCode barCode)
        {
            base.OnBarcodeScanned(barCode);
            // Scans with null or empty data still reach the base handler but are not queued.
            if (string.IsNullOrEmpty(barCode.Data))
            {
                return;
            }
            this.EnqueueBarcode(barCode.Data);
        }
        protected override void OnPnPEvent(MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType eventType, string deviceName)
        {
            AdditionalFeesForm.PnPEventState pnPEventState = new AdditionalFeesForm.PnPEventState();
            pnPEventState.Owner = this;
            pnPEventState.EventType = eventType;
            base.OnPnPEvent(pnPEventState.EventType, deviceName);
            if (pnPEventState.EventType == MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType.Detached)
            {
                return;
            }
            // The state object carries this form and the event type so ApplyScannerState can run
            // later on the UI thread.
            this.InvokeOnUiThread3(new System.Action(pnPEventState.ApplyScannerState));
        }
        public void EnqueueBarcode(string barcode)
        {
            this.pendingBarcodes.Enqueue(barcode);
            // A new task starts for every enqueue and is not awaited, so several drain runs can
            // overlap on the shared queue.
            System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Run(new System.Func<System.Threading.Tasks.Task>(this.ProcessQueueAsync), this.CancelSource.Token);
        }
        private System.Threading.Tasks.Task ProcessQueueAsync()
        {
            return this.ProcessPendingBarcodesAsync();
        }
        /// <summary>
        /// Returns false when scanning is unsupported or enumeration throws (the exception is
        /// logged), and true once at least one scanner is enumerated.
        /// </summary>
        private static bool DetectScanners()
        {
            try
            {
                if (!MIVITIX.LIS.Zebra.Scanners.Services.ScannerService.IsSupported)
                {
                    return false;
                }
                bool anyScannerFound = false;
                foreach (MIVITIX.LIS.Zebra.Scanners.Scanner current in MIVITIX.LIS.Zebra.Scanners.Services.ScannerService.Default.GetScanners())
                {
                    if (!anyScannerFound)
                    {
                        anyScannerFound = true;
                    }
                    // The line labelled IP Address is filled from the scanner's Id.
                    MIVITIX.LIS.Logging.NLog.LISLogger.WriteInfoLog(new System.Text.StringBuilder().AppendLine(string.Format("Scanner Type: " + current.ScannerType.ToString() + Environment.NewLine, Array.Empty<object>())).AppendLine(string.Format("Model: " + current.Model + Environment.NewLine, Array.Empty<object>())).AppendLine(string.Format("Serial Number: " + current.SerialNumber + Environment.NewLine, Array.Empty<object>())).AppendLine(string.Format(string.Format("IP Address: {0}" + Environment.NewLine, current.Id), Array.Empty<object>())).AppendLine(string.Format("Firmware: " + current.Firmware + Environment.NewLine, Array.Empty<object>())).AppendLine(string.Format("GUID: " + current.Guid.ToString() + Environment.NewLine, Array.Empty<object>())).ToString());
                }
                return anyScannerFound;
            }
            catch (Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex, null);
            }
            return false;
        }
        private void OnPendingCheckChanged(object sender, System.EventArgs e)
        {
            System.Collections.Generic.List<PathologyResult2> list = System.Linq.Enumerable.ToList<PathologyResult2>(this.ResultData.GetRows<PathologyResult2>());
            // With zero or several result rows the checkbox has no effect.
            if (list.Count != 1)
            {
                return;
            }
            System.Linq.Enumerable.Single<PathologyResult2>(list).StillPending = this.IncludeOrdersCheck.Checked;
        }
        protected override void Dispose(bool disposing)
        {
            // The container is null unless designer components were created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// With the Active flag set, the print button is hidden, as on the other result screens.
        /// </summary>
        public AdditionalFeesForm(SelectionOptions options = SelectionOptions.None)
        {
            InitializeComponent();
            if (options.HasFlag(SelectionOptions.Active))
                PrintButton.Visible = false;
        }

        /// <summary>
        /// Each BeginInit or SuspendLayout here is paired with an EndInit or ResumeLayout at the
        /// end, so property changes apply once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(AdditionalFeesForm));
            this.dataService = new ReportTabsControl();
            this.HeaderPanel2.BeginInit();
            this.HeaderPanel2.SuspendLayout();
            this.ActionPanel.BeginInit();
            this.ActionPanel.SuspendLayout();
            this.IncludeOrdersCheck.Properties.BeginInit();
            this.IncludeResultsCheck.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            this.HeaderPanel.BeginInit();
            base.SuspendLayout();
            this.ActionPanel.Controls.Add(this.dataService);
            this.ActionPanel.Location = new System.Drawing.Point(0, 456);
            this.ActionPanel.Size = new System.Drawing.Size(1278, 332);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeResultsCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeOrdersCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.dataService, 0);
            this.PrintButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25f);
            this.PrintButton.Appearance.Options.UseFont = true;
            this.PrintButton.ImageOptions.Image = (System.Drawing.Image)componentResourceManager.GetObject("c4df276d5f4dec33cde803c1decec4095.ImageOptions.Image");
            this.OrderData.IsEmbedded = true;
            this.ResultData.IsEmbedded = true;
            this.ResultData.Size = new System.Drawing.Size(1272, 144);
            this.MinusOrderButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25f);
            this.MinusOrderButton.Appearance.Options.UseFont = true;
            this.MinusOrderButton.ImageOptions.Image = (System.Drawing.Image)componentResourceManager.GetObject("cdf37384f1133b10490bae2dc36ebd453.ImageOptions.Image");
            this.IncludeOrdersCheck.Properties.Caption = "Still pending";
            this.IncludeOrdersCheck.Enabled = false;
            this.IncludeOrdersCheck.CheckedChanged += new System.EventHandler(this.OnPendingCheckChanged);
            this.EditOrderButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25f);
            this.EditOrderButton.Appearance.Options.UseFont = true;
            this.EditOrderButton.ImageOptions.Image = (System.Drawing.Image)componentResourceManager.GetObject("cacb1a89424a6bce32d07b6012e205fd8.ImageOptions.Image");
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.dataService.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataService.Location = new System.Drawing.Point(0, 32);
            this.dataService.Name = "pnlPatientSummary";
            this.dataService.Size = new System.Drawing.Size(1278, 300);
            this.dataService.Status = Priority.Low;
            this.dataService.TabIndex = 74;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(1278, 788);
            this.IconOptions.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("Screen.IconOptions.Icon");
            this.IconOptions.ShowIcon = false;
            this.Name = "frmScreen";
            this.Text = "Screen";
            this.HeaderPanel2.EndInit();
            this.HeaderPanel2.ResumeLayout(false);
            this.HeaderPanel2.PerformLayout();
            this.ActionPanel.EndInit();
            this.ActionPanel.ResumeLayout(false);
            this.IncludeOrdersCheck.Properties.EndInit();
            this.IncludeResultsCheck.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            this.HeaderPanel.EndInit();
            base.ResumeLayout(false);
        }
    }
}
