/*
 * Shows a preview dialog of rendered labels: one outer tab per label category, and inside it one
 * tab per label, sorted by Type. The constructor stores the labels, print settings and DPI, then
 * Init renders each label to a PNG and loads it into a paged image viewer. A viewer's page count
 * is the label's own Replicates times the replicate count configured for its type. Labels whose
 * type has no positive configured count get no tab. The Cancel button only closes the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Exporting;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using MIVITIX.LIS.Zebra.Thermal.Printing;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using System.Collections;

namespace App.Billing
{
    internal class LabelPreviewForm : ScannerForm
    {
        private int _dpi;
        private IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> _labels;
        private ZebraPrintSettings _printSettings;
        private System.ComponentModel.IContainer components = null;


        public LabelPreviewForm(IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> labels, ZebraPrintSettings printSettings, int dpi)
        {
            // This must run before Init, because Init adds pages to _xtraTabControl, which is
            // created here.
            InitializeComponent();
            this._labels = labels;
            this._printSettings = printSettings;
            this._dpi = dpi;
            Init();
        }

        private void Init()
        {
            // With no labels or no settings, the form opens with an empty outer tab control.
            if (_labels == null || !_labels.Any()) return;
            if (_printSettings == null) return;
            // GroupBy keeps categories in the order they first appear in _labels.
            foreach (var typeGroup in _labels.GroupBy(x => x.Category))
            {
                XtraTabPage xtraCategoryPage = new XtraTabPage();
                xtraCategoryPage.Text = typeGroup.Key;
                xtraCategoryPage.Name = $@"CATEGORY TAB {typeGroup.Key}";
                XtraTabControl xtraCategoryTabControl = new XtraTabControl();
                xtraCategoryTabControl.Name = $@"CATEGORY TAB CONTROL {typeGroup.Key}";
                xtraCategoryTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
                foreach (var label in typeGroup.OrderBy(x => x.Type))
                {
                    // The settings are rebuilt for each label, always taking orientation from the
                    // print settings and resolution from _dpi.
                    var imageSettings = new ZebraImageSettings.Builder(ImageFormat.Png, _dpi).SetPrintOrientation(_printSettings.Orientation).Build();
                    var stream = new MemoryStream(ZebraExporterFactory.ExportToImage(label, imageSettings));
                    // A missing Replicates dictionary or a missing key for this Type counts as 0.
                    int count = _printSettings?.Replicates != null && _printSettings.Replicates.ContainsKey(label.Type) ? _printSettings.Replicates[label.Type] : 0;
                    if (count > 0)
                    {
                        // For example, label.Replicates 2 and a configured count of 3 give
                        // PageCount 6.
                        var previewControl = new PagedImageViewer()
                        {
                            PaginationText = @"Page {0} of {1}",
                            PageCount = label.Replicates * count,
                            Dock = System.Windows.Forms.DockStyle.Fill
                        };
                        // The viewer gets a single rendered image, while PageCount is set
                        // separately from the replicate math.
                        previewControl.LoadFromStream(stream);

                        XtraTabPage xtraLabelPage = new XtraTabPage();
                        xtraLabelPage.Text = label.Name;
                        xtraLabelPage.Name = label.Name;
                        xtraLabelPage.Controls.Add(previewControl);
                        xtraCategoryTabControl.TabPages.Add(xtraLabelPage);
                    }
                }
                xtraCategoryPage.Controls.Add(xtraCategoryTabControl);
                // The category page is added even when no label in its group passed the count
                // check, leaving an empty inner tab control.
                _xtraTabControl.TabPages.Add(xtraCategoryPage);
            }
        }

        private void _simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelPreviewForm));
            this._simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this._panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this._panelControlTop = new DevExpress.XtraEditors.PanelControl();
            this._xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._panelControlBottom)).BeginInit();
            this._panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._panelControlTop)).BeginInit();
            this._panelControlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._xtraTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(640, 4);
            // 
            // _simpleButtonCancel
            // 
            this._simpleButtonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this._simpleButtonCancel.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            this._simpleButtonCancel.Location = new System.Drawing.Point(549, 6);
            this._simpleButtonCancel.Name = "_simpleButtonCancel";
            this._simpleButtonCancel.Size = new System.Drawing.Size(90, 23);
            this._simpleButtonCancel.TabIndex = 38;
            this._simpleButtonCancel.Text = "Cancel";
            this._simpleButtonCancel.Click += new System.EventHandler(this._simpleButtonCancel_Click);
            // 
            // _panelControlBottom
            // 
            this._panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._panelControlBottom.Controls.Add(this._simpleButtonCancel);
            this._panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelControlBottom.Location = new System.Drawing.Point(0, 459);
            this._panelControlBottom.Name = "_panelControlBottom";
            this._panelControlBottom.Size = new System.Drawing.Size(640, 30);
            this._panelControlBottom.TabIndex = 40;
            // 
            // _panelControlTop
            // 
            this._panelControlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._panelControlTop.Controls.Add(this._xtraTabControl);
            this._panelControlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelControlTop.Location = new System.Drawing.Point(0, 4);
            this._panelControlTop.Name = "_panelControlTop";
            this._panelControlTop.Size = new System.Drawing.Size(640, 455);
            this._panelControlTop.TabIndex = 41;
            // 
            // _xtraTabControl
            // 
            this._xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xtraTabControl.Location = new System.Drawing.Point(2, 2);
            this._xtraTabControl.Name = "_xtraTabControl";
            this._xtraTabControl.Size = new System.Drawing.Size(636, 451);
            this._xtraTabControl.TabIndex = 2;
            // 
            // LabelPreviewForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 489);
            this.Controls.Add(this._panelControlTop);
            this.Controls.Add(this._panelControlBottom);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ZebraLabelEditorPreviewForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(674, 551);
            this.MinimumSize = new System.Drawing.Size(674, 551);
            this.Name = "ZebraLabelEditorPreviewForm";
            this.Text = "De-identified Record Viewer";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this._panelControlBottom, 0);
            this.Controls.SetChildIndex(this._panelControlTop, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._panelControlBottom)).EndInit();
            this._panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._panelControlTop)).EndInit();
            this._panelControlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._xtraTabControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton _simpleButtonCancel;
        private DevExpress.XtraEditors.PanelControl _panelControlBottom;
        private DevExpress.XtraEditors.PanelControl _panelControlTop;
        /// <summary>
        /// Outer tab control that Init fills with category pages.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl _xtraTabControl;
    }
}
