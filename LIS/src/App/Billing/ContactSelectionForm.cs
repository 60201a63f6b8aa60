/*
 * Shows a contact grid in a dialog and lets callers read back its entries in their current order.
 * The contact type given to the constructor is stored, and the Load handler uses it to have the
 * grid select contacts or physicians. Callers can switch the selection later with
 * SelectByContactType or reload the grid from two id lists. After the dialog closes with OK,
 * GetOrderedContacts returns every grid entity with Order renumbered.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls.Clients.ExpressContactInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal class ContactSelectionForm : ScannerForm
    {
        /// <summary>
        /// Read in the Load handler to choose which set the grid selects; it is not changed after
        /// construction.
        /// </summary>
        private readonly ContactType ctcType;
        private IContainer components;
        private ExpressContactInfoGridControl expressContactInfoGridControl1;
        private PanelControl pnlGrid;
        private PanelControl pnlButtons;
        private SimpleButton btnOk;

        public ContactSelectionForm(ContactType ctcType)
        {
            this.ctcType = ctcType;
            InitializeComponent();
        }

        #region Public methods
        /// <summary>
        /// Order is rewritten from 0 in the order AllEntities enumerates, so three entities get 0,
        /// 1 and 2, and the numbers are set on the returned objects.
        /// </summary>
        public System.Collections.Generic.List<ContactInfo> GetOrderedContacts()
        {
            var contactDataResult = expressContactInfoGridControl1.AllEntities.ToList();
            var order = 0;
            foreach (var element in contactDataResult)
                element.Order = order++;
            return contactDataResult;
        }

        /// <summary>
        /// Any type other than Contact selects physicians, while the Load handler selects nothing
        /// for a type that is neither Contact nor Physician.
        /// </summary>
        public void SelectByContactType(ContactType ctcType)
        {
            if (ctcType == ContactType.Contact)
                this.expressContactInfoGridControl1.SelectContacts();
            else
                this.expressContactInfoGridControl1.SelectPhysicians();
        }

        public void UpdateSelectedIds(IEnumerable<int> data1, IEnumerable<int> data2)
        {
            // Both sequences are materialized with ToList, so a null argument throws here before
            // the grid is reached.
            expressContactInfoGridControl1.UpdateDatasourseByIds(data1.ToList(), data2.ToList());
        }
        #endregion

        #region Event Add Old
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Callers check for OK before reading GetOrderedContacts.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void FormContactInfoUpdater_Load(object sender, EventArgs e)
        {
            if (ctcType == ContactType.Contact)
                this.expressContactInfoGridControl1.SelectContacts();
            else if (ctcType == ContactType.Physician)
                this.expressContactInfoGridControl1.SelectPhysicians();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContactSelectionForm));
            this.expressContactInfoGridControl1 = new ExpressContactInfoGridControl();
            this.pnlGrid = new PanelControl();
            this.pnlButtons = new PanelControl();
            this.btnOk = new SimpleButton();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            ((ISupportInitialize)this.pnlGrid).BeginInit();
            this.pnlGrid.SuspendLayout();
            ((ISupportInitialize)this.pnlButtons).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Margin = new Padding(4);
            this.HeaderPanel.Size = new Size(572, 3);
            // 
            // expressContactInfoGridControl1
            // 
            this.expressContactInfoGridControl1.Caption = ResourceStrings.GetString2(158283);
            this.expressContactInfoGridControl1.Dock = DockStyle.Fill;
            this.expressContactInfoGridControl1.Location = new Point(0, 0);
            this.expressContactInfoGridControl1.Margin = new Padding(2, 3, 2, 3);
            this.expressContactInfoGridControl1.Name = ResourceStrings.GetString2(158298);
            this.expressContactInfoGridControl1.Size = new Size(572, 295);
            this.expressContactInfoGridControl1.TabIndex = 1;
            // 
            // pnlGrid
            // 
            this.pnlGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlGrid.Controls.Add(this.expressContactInfoGridControl1);
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Location = new Point(0, 3);
            this.pnlGrid.Margin = new Padding(2);
            this.pnlGrid.Name = ResourceStrings.GetString2(158335);
            this.pnlGrid.Size = new Size(572, 295);
            this.pnlGrid.TabIndex = 2;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 298);
            this.pnlButtons.Margin = new Padding(2);
            this.pnlButtons.Name = ResourceStrings.GetString2(158352);
            this.pnlButtons.Size = new Size(572, 26);
            this.pnlButtons.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.btnOk.Location = new Point(467, 4);
            this.btnOk.Margin = new Padding(2);
            this.btnOk.Name = ResourceStrings.GetString2(106261);
            this.btnOk.Size = new Size(70, 22);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = ResourceStrings.GetString2(69289);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // ContactSelectionForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(572, 324);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlButtons);
            this.IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(158375));
            this.IconOptions.ShowIcon = false;
            this.Margin = new Padding(4);
            this.MaximumSize = new Size(800, 3000);
            this.MinimumSize = new Size(606, 386);
            this.Name = ResourceStrings.GetString2(158440);
            this.Text = ResourceStrings.GetString2(158471);
            this.Load += new EventHandler(this.FormContactInfoUpdater_Load);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.pnlGrid, 0);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            ((ISupportInitialize)this.pnlGrid).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((ISupportInitialize)this.pnlButtons).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
