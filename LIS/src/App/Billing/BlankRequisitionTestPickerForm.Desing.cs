/*
 * A form that hosts the blank requisition test picker control, which fills the area below a thin
 * header panel. A caller passes entries in through LoadPickedTests and shows the form. After the
 * form closes, the caller reads IsAddingTests to learn whether Add closed it, and reads
 * PickedTests for the entries the control returns. Both button events close the form, but only Add
 * sets the flag.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using LIS.Express.Controls.ExpressBlankRequisitionTestPicker;
using LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal class BlankRequisitionTestPickerForm : ScannerForm
    {
        /// <summary>
        /// Whether the "Add" button has been clicked
        /// </summary>
        private bool isAddingTests;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ExpressBlankRequisitionTestPickerControl testPickerControl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check matters because InitializeComponent does not create the components
            // container, so it can still be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls, including the picker control that was
            // added to Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.testPickerControl = new LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ExpressBlankRequisitionTestPickerControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(901, 4);
            // 
            // testPickerControl
            // 
            this.testPickerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testPickerControl.Location = new System.Drawing.Point(0, 4);
            this.testPickerControl.Name = "BlankRequisitionTestPickerControl";
            this.testPickerControl.Size = new System.Drawing.Size(901, 504);
            this.testPickerControl.TabIndex = 1;
            // 
            // ExpressBlankRequisitionTestPickerForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 508);
            this.Controls.Add(this.testPickerControl);
            this.Name = "ExpressBlankRequisitionTestPickerForm";
            this.Text = "Add tests to all requisitions";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.testPickerControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.ResumeLayout(false);

        }

        public BlankRequisitionTestPickerForm()
        {
            this.InitializeComponent();

            // Handlers are attached after InitializeComponent because the picker control only
            // exists once that method has run.
            this.testPickerControl.AddButtonClick += this.TestPickerAddButtonClick;
            this.testPickerControl.CancelButtonClick += this.TestPickerCancelButtonClick;

            // The flag starts false, so closing through Cancel or the window frame reports that no
            // tests are to be added.
            IsAddingTests = false;
        }

        /// <summary>
        /// Sets the given values in the control
        /// </summary>
        /// <param name="items">The values to be set in the control</param>
        public void LoadPickedTests(List<BlankRequisitionTestPickedInfo> items)
        {
            // The control keeps the list, and PickedTests later reads the entries back through
            // GetInfo.
            this.testPickerControl.SetDataSource(items);
        }

        /// <summary>
        /// Whether the "Add" button has been clicked
        /// </summary>
        public bool IsAddingTests
        {
            get { return this.isAddingTests; }
            private set { this.isAddingTests = value; }
        }

        /// <summary>
        /// The picked tests, skipping empty entries
        /// </summary>
        public IEnumerable<BlankRequisitionTestPickedInfo> PickedTests
        {
            get
            {
                // Where is deferred, so the null filter runs each time the result is enumerated.
                return this.testPickerControl.GetInfo().Where(info => info != null);
            }
        }

        private void TestPickerAddButtonClick(object sender, EventArgs e)
        {
            // The flag is set before Close so that it already reads true while the form is closing
            // and when the caller checks it.
            IsAddingTests = true;
            this.Close();
        }

        private void TestPickerCancelButtonClick(object sender, EventArgs e)
        {
            // IsAddingTests keeps its false value, which tells the caller to ignore PickedTests.
            this.Close();
        }
    }
}
