namespace App.Billing
{
    partial class RecurrenceRangeControl
    {
        /// <summary>
        /// Variable Designer wymagana.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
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

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.visitGroup = new DevExpress.XtraEditors.GroupControl();
            this.pickVisitRadio = new DevExpress.XtraEditors.RadioGroup();
            this.visitLabel = new DevExpress.XtraEditors.LabelControl();
            this.sinceLabel = new DevExpress.XtraEditors.LabelControl();
            this.sinceEdit = new DateTimeSelector();
            this.visitCountEdit = new DevExpress.XtraEditors.SpinEdit();
            this.countlabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.visitGroup)).BeginInit();
            this.visitGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pickVisitRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visitCountEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // visitGroup
            // 
            this.visitGroup.Controls.Add(this.pickVisitRadio);
            this.visitGroup.Controls.Add(this.visitLabel);
            this.visitGroup.Controls.Add(this.sinceLabel);
            this.visitGroup.Controls.Add(this.sinceEdit);
            this.visitGroup.Controls.Add(this.visitCountEdit);
            this.visitGroup.Controls.Add(this.countlabel);
            this.visitGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visitGroup.Location = new System.Drawing.Point(0, 0);
            this.visitGroup.Name = "visitGroup";
            this.visitGroup.Size = new System.Drawing.Size(368, 94);
            this.visitGroup.TabIndex = 0;
            this.visitGroup.Text = "wizyta";
            // 
            // pickVisitRadio
            // 
            this.pickVisitRadio.Location = new System.Drawing.Point(3, 17);
            this.pickVisitRadio.Name = "pickVisitRadio";
            this.pickVisitRadio.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pickVisitRadio.Properties.Appearance.Options.UseBackColor = true;
            this.pickVisitRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pickVisitRadio.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Center;
            this.pickVisitRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(),
            new DevExpress.XtraEditors.Controls.RadioGroupItem()});
            this.pickVisitRadio.Size = new System.Drawing.Size(27, 73);
            this.pickVisitRadio.TabIndex = 9;
            this.pickVisitRadio.SelectedIndexChanged += new System.EventHandler(this.OnPickVisitRadioIndexChanged);
            // 
            // visitLabel
            // 
            this.visitLabel.Location = new System.Drawing.Point(36, 24);
            this.visitLabel.Name = "visitLabel";
            this.visitLabel.Size = new System.Drawing.Size(29, 13);
            this.visitLabel.TabIndex = 8;
            this.visitLabel.Text = "Wizyta";
            // 
            // sinceLabel
            // 
            this.sinceLabel.Location = new System.Drawing.Point(36, 45);
            this.sinceLabel.Name = "sinceLabel";
            this.sinceLabel.Size = new System.Drawing.Size(25, 13);
            this.sinceLabel.TabIndex = 7;
            this.sinceLabel.Text = "Od dnia";
            // 
            // sinceEdit
            // 
            this.sinceEdit.AllowEmptyDate = false;
            this.sinceEdit.EditEnabled = false;
            this.sinceEdit.Location = new System.Drawing.Point(36, 64);
            this.sinceEdit.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.sinceEdit.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.sinceEdit.Name = "sinceEdit";
            this.sinceEdit.TimeVisible = true;
            this.sinceEdit.Size = new System.Drawing.Size(214, 24);
            this.sinceEdit.TabIndex = 2;
            this.sinceEdit.Tag = "nodisable";
            // 
            // visitCountEdit
            // 
            this.visitCountEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.visitCountEdit.Location = new System.Drawing.Point(67, 42);
            this.visitCountEdit.Name = "visitCountEdit";
            this.visitCountEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.visitCountEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.visitCountEdit.Properties.IsFloatValue = false;
            this.visitCountEdit.Properties.Mask.EditMask = "N00";
            this.visitCountEdit.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.visitCountEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.visitCountEdit.Size = new System.Drawing.Size(44, 20);
            this.visitCountEdit.TabIndex = 1;
            // 
            // countlabel
            // 
            this.countlabel.Location = new System.Drawing.Point(117, 45);
            this.countlabel.Name = "countlabel";
            this.countlabel.Size = new System.Drawing.Size(63, 13);
            this.countlabel.TabIndex = 5;
            this.countlabel.Text = "ostatnia wiz.";
            // 
            // RecurrenceRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.visitGroup);
            this.MaximumSize = new System.Drawing.Size(390, 94);
            this.MinimumSize = new System.Drawing.Size(332, 94);
            this.Name = "VisitControl";
            this.Size = new System.Drawing.Size(368, 94);
            this.Tag = "nodisable";
            ((System.ComponentModel.ISupportInitialize)(this.visitGroup)).EndInit();
            this.visitGroup.ResumeLayout(false);
            this.visitGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pickVisitRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visitCountEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl visitGroup;
        private DateTimeSelector sinceEdit;
        private DevExpress.XtraEditors.SpinEdit visitCountEdit;
        private DevExpress.XtraEditors.LabelControl countlabel;
        private DevExpress.XtraEditors.LabelControl visitLabel;
        private DevExpress.XtraEditors.LabelControl sinceLabel;
        private DevExpress.XtraEditors.RadioGroup pickVisitRadio;
    }
}
