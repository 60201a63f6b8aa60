/*
 * Displays one of two stacked 18x18 image panels according to State: Ascending shows
 * DisconnectPanel, Descending shows ConnectPanel, and any other value hides both.
 */
using System.Windows.Forms;

namespace App.Billing
{
    internal class ScannerStatusIcon : UserControl
    {
        private SortOrder2 _ConnectState;

        public ScannerStatusIcon()
        {
            InitializeComponent();
            // Set directly, bypassing the setter, so both panels keep their designer visibility
            // (both shown) until State changes to a different value.
            _ConnectState = SortOrder2.None;
        }

        [System.ComponentModel.DefaultValue(SortOrder2.None)]
        [System.ComponentModel.Browsable(true)]
        public SortOrder2 State
        {
            get { return _ConnectState; }
            set
            {
                // Returns early on an unchanged value, so assigning None at startup leaves both
                // panels visible.
                if (_ConnectState == value)
                {
                    return;
                }

                _ConnectState = value;

                DisconnectPanel.Visible = (_ConnectState == SortOrder2.Ascending);
                ConnectPanel.Visible = (_ConnectState == SortOrder2.Descending);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ConnectPanel = new System.Windows.Forms.Panel();
            this.DisconnectPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // ConnectPanel
            // 
            this.ConnectPanel.BackgroundImage = global::LIS.Properties.Resources.barcode_scanner_disconected;
            this.ConnectPanel.Location = new System.Drawing.Point(0, 0);
            this.ConnectPanel.Name = "ConnectPanel";
            this.ConnectPanel.Size = new System.Drawing.Size(18, 18);
            this.ConnectPanel.TabIndex = 824;
            // 
            // DisconnectPanel
            // 
            this.DisconnectPanel.BackgroundImage = global::LIS.Properties.Resources.barcode_scanner;
            this.DisconnectPanel.Location = new System.Drawing.Point(0, 0);
            this.DisconnectPanel.Name = "DisconnectPanel";
            this.DisconnectPanel.Size = new System.Drawing.Size(18, 18);
            this.DisconnectPanel.TabIndex = 825;
            // 
            // ScanState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.DisconnectPanel);
            this.Controls.Add(this.ConnectPanel);
            this.Name = "ScanState";
            this.Size = new System.Drawing.Size(18, 18);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel ConnectPanel;
        private System.Windows.Forms.Panel DisconnectPanel;
    }
}
