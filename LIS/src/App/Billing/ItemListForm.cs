using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Form that lists objects which could not be saved because they
    /// are locked.
    /// </summary>
    internal class ItemListForm : ScannerForm
    {
        /// <summary>
        /// Initialize an instance of the <see cref="ItemListForm"/> class.
        /// </summary>
        public ItemListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set the summary text to the given message.
        /// </summary>
        public string Message
        {
            set
            {
                // Replaces the whole sentence, including the {0} placeholder that the Show methods
                // fill in.
                this.lblPurpose.Text = value;
            }
        }

        /// <summary>
        /// Displays a warning listing all of the given objects that are
        /// locked and therefore uneditable.
        /// </summary>
        /// <typeparam name="TDomainObject">The type of object.</typeparam>
        /// <param name="uneditableObjects">
        /// An enumerable of the uneditable objects.
        /// </param>
        public void ShowItems<TDomainObject>(IEnumerable<TDomainObject> uneditableObjects)
            where TDomainObject : ILockable
        {
            string objtypename = StringHelpers.GetPluralizedClassName(typeof(TDomainObject));
            // The label text is a format template with {0}; formatting replaces it, so a second
            // call on the same form finds no placeholder and keeps the first type name. Set
            // Message before this call only if the new text still holds {0}.
            this.lblPurpose.Text = String.Format(this.lblPurpose.Text, objtypename);
            // BeginUpdate stops the list from repainting for each added item; EndUpdate must
            // follow or the list stays frozen.
            this.lstReadonlyErrors.BeginUpdate();
            // Items are appended, never cleared, so repeated calls add to the existing list. An
            // empty sequence leaves the list blank but still shows the sentence.
            foreach (TDomainObject o in uneditableObjects)
            {
                // Each entry shows whatever ToString returns for that type.
                this.lstReadonlyErrors.Items.Add(o.ToString());
            }
            this.lstReadonlyErrors.EndUpdate();
        }

        /// <summary>
        /// Displays a warning listing all of the given objects that are
        /// locked and therefore uneditable.
        /// </summary>
        /// <param name="uneditableObjects">
        /// An enumerable of the uneditable objects.
        /// </param>
        /// <param name="objtypename">The name of the type of object.</param>
        public void ShowTitledStrings(IEnumerable<string> uneditableObjects, string objtypename)
        {
            // Same one-shot template as ShowItems: only the first call on a form fills in the type
            // name.
            this.lblPurpose.Text = String.Format(this.lblPurpose.Text, objtypename);
            this.lstReadonlyErrors.BeginUpdate();
            foreach (var o in uneditableObjects)
            {
                this.lstReadonlyErrors.Items.Add(o);
            }
            this.lstReadonlyErrors.EndUpdate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added no container-owned parts.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPurpose = new DevExpress.XtraEditors.LabelControl();
            this.lstReadonlyErrors = new System.Windows.Forms.ListBox();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(760, 4);
            // 
            // lblPurpose
            // 
            this.lblPurpose.AutoEllipsis = true;
            this.lblPurpose.Location = new System.Drawing.Point(19, 60);
            this.lblPurpose.Name = "lblPurpose";
            this.lblPurpose.Size = new System.Drawing.Size(351, 35);
            this.lblPurpose.TabIndex = 6;
            this.lblPurpose.Text = "Some {0} could not be saved because they are locked.  They are as follows:";
            // 
            // lstReadonlyErrors
            // 
            this.lstReadonlyErrors.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.lstReadonlyErrors.FormattingEnabled = true;
            this.lstReadonlyErrors.Location = new System.Drawing.Point(22, 98);
            this.lstReadonlyErrors.Name = "lstReadonlyErrors";
            this.lstReadonlyErrors.Size = new System.Drawing.Size(754, 186);
            this.lstReadonlyErrors.TabIndex = 5;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnClose.Image = null;
            this.btnClose.Location = new System.Drawing.Point(701, 293);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ItemListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(800, 339);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblPurpose);
            this.Controls.Add(this.lstReadonlyErrors);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 339);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 339);
            this.Name = "CenterControl";
            this.Text = "Edit Some Objects";
            this.Controls.SetChildIndex(this.lstReadonlyErrors, 0);
            this.Controls.SetChildIndex(this.lblPurpose, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        private IContainer components;

        private LabelControl lblPurpose;
        private ListBox lstReadonlyErrors;
        private SimpleButton btnClose;
    }
}
