/*
 * A WinForms user control that lets the user pick either an active lab employee from a search
 * lookup or type a free-text name for someone outside that list, and round-trips that choice as an
 * EmployeeRecord. A caller passes a record to SetSelection and then awaits LoadAsync. LoadAsync
 * fills the lookup from the employee service and only afterwards applies the stored record to the
 * radio options, the lookup and the text box. GetSelection reads the controls back into a new
 * record. The two click handlers keep the radio options exclusive and enable the input that
 * belongs to the checked option.
 */
namespace App.Billing
{
    using DevExpress.XtraEditors;
    using LIS.Express.Controls;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Express.Controls.AdvancedTextEdit.Enum;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.LabManagement;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
    using MIVITIX.LIS.Environment;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <seealso cref="LIS.Express.Controls.ExpressControlBase" />
    internal class EmployeeSelectorControl : LIS.Express.Controls.ExpressControlBase
    {
        /// <summary>
        /// Holds the record from SetSelection until ApplySelection runs at the end of LoadAsync.
        /// Null means nothing is applied and the designer defaults stay.
        /// </summary>
        private EmployeeRecord selection;
        
        /// <summary>
        /// /Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.CheckEdit labEmployeeCheckEdit;

        private SearchLookUpControl employeeLookUp;

        private DevExpress.XtraEditors.CheckEdit nonLabEmployeeCheckEdit;

        private AdvancedTextEdit nonLabEmployeeNameTextEdit;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeSelectorControl"/> class.
        /// </summary>
        public EmployeeSelectorControl()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent because the check edits exist only
            // once it has created them.
            this.AttachEvents();
        }

        private void AttachEvents()
        {
            this.labEmployeeCheckEdit.Click += new System.EventHandler(this.LabEmployeeCheckEdit_Click);
            this.nonLabEmployeeCheckEdit.Click += new System.EventHandler(this.NonLabEmployeeCheckEdit_Click);
        }

        /// <returns>The task object representing the asynchronous operation.</returns>
        private async Task LoadEmployeesAsync()
        {
            // The service call runs inside Task.Run so the fetch is kept off the calling thread.
            // The await then resumes on the captured context, so the lookup below is configured
            // there.
            var allEmployees = await Task.Run(() => MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.LabManagement.EmployeeService>().GetAllEmployeeForOrderRequisition());
            // Inactive employees are dropped here. Where is lazy, so the filter runs when the
            // lookup enumerates the source rather than at this line.
            var employees = allEmployees.Where(x => x.Active);

            this.employeeLookUp.SetFormType(typeof(EmployeeDetailsForm))
                               .BindList<MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeOrderRequisitionDTO>(o =>
                               {
                                   o.SetSource(employees, null, "")
                                    .SetDisplayMember("")
                                    .SetValueMember("")
                                    .AddColumn(x => x.Code, null, null, null, null)
                                    .AddColumn(x => x.LastName, null, null, null, null)
                                    .AddColumn(x => x.FirstName, null, null, null, null)
                                    .AddColumn(x => x.ActiveDisplay, x =>
                                                       {
                                                           x.WithCaption("Active");
                                                       }, null, null, null);
                               });

            this.employeeLookUp.Delete();

            await this.employeeLookUp.LoadAsync();
        }

        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task LoadAsync()
        {
            // The stored record is applied only after the employee list has been bound and loaded,
            // so SelectedId is assigned once the lookup holds its rows.
            await this.LoadEmployeesAsync();

            this.ApplySelection();
        }

        /// <summary>
        /// Exposeses the edit control for record editting.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns>
        /// The Expression control.
        /// </returns>
        public EmployeeSelectorControl SetSelection(EmployeeRecord selection)
        {
            // Only stores the record, so nothing on screen changes until LoadAsync calls
            // ApplySelection. Calling this after LoadAsync has finished has no visible effect
            // unless LoadAsync runs again. Returning this allows chaining, as in
            // SetSelection(record).LoadAsync().
            this.selection = selection;

            return this;
        }

        /// <summary>
        /// Gets the expression control value.
        /// </summary>
        /// <returns>The Employee OrderRequisition DTO.</returns>
        public EmployeeRecord GetSelection()
        {
            // Builds a fresh record from the current controls on every call. With the non-lab
            // option checked, EmployeeId is 0 and the name comes from the text box. Otherwise the
            // name is empty and the id comes from the lookup, with a null SelectedId turned into
            // 0. For example, the lab option with no row chosen yields NonLabEmployee false,
            // EmployeeId 0 and an empty name.
            var m = new EmployeeRecord()
            {
                NonLabEmployee = this.nonLabEmployeeCheckEdit.Checked,
                EmployeeId = this.nonLabEmployeeCheckEdit.Checked ? 0 : this.employeeLookUp.SelectedId ?? 0,
                NonLabEmployeeName = this.nonLabEmployeeCheckEdit.Checked ? this.nonLabEmployeeNameTextEdit.Text : string.Empty
            };

            return m;
        }

        private void ApplySelection()
        {
            if (this.selection == null)
            {
                return;
            }

            // Resets both radio options and empties the lookup edit and the text box, so values
            // from an earlier record don't carry into the branch below.
            this.ClearSelection();

            // Exactly one input ends up enabled: the text box for a non-lab record, or the lookup,
            // positioned on the stored EmployeeId, for a lab record.
            if (this.selection.NonLabEmployee)
            {
                this.nonLabEmployeeCheckEdit.Checked = true;

                this.nonLabEmployeeNameTextEdit.Text = this.selection.NonLabEmployeeName;
                this.nonLabEmployeeNameTextEdit.Enabled = true;
                this.employeeLookUp.Enabled = false;
            }
            else
            {
                this.labEmployeeCheckEdit.Checked = true;

                this.employeeLookUp.SelectedId = this.selection.EmployeeId;
                this.employeeLookUp.Enabled = true;
                this.nonLabEmployeeNameTextEdit.Enabled = false;
            }
        }

        public void ClearSelection()
        {
            // Returns to the lab option, the same default the designer sets through EditValue. The
            // Enabled state of the lookup and the text box is left as it was.
            this.labEmployeeCheckEdit.Checked = true;
            this.nonLabEmployeeCheckEdit.Checked = false;

            this.employeeLookUp.CancelEdit();
            this.nonLabEmployeeNameTextEdit.Clear();
        }

        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void LabEmployeeCheckEdit_Click(object sender, System.EventArgs e)
        {
            // Clicking the option that is already checked returns early, so nothing is cleared.
            // Otherwise the handler sets both check states itself and empties the text box, so a
            // name typed under the non-lab option is lost on switching.
            if (this.labEmployeeCheckEdit.Checked)
            {
                return;
            }

            this.labEmployeeCheckEdit.Checked = true;
            this.employeeLookUp.Enabled = true;

            this.nonLabEmployeeCheckEdit.Checked = false;
            this.nonLabEmployeeNameTextEdit.Clear();
            this.nonLabEmployeeNameTextEdit.Enabled = false;
        }

        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void NonLabEmployeeCheckEdit_Click(object sender, System.EventArgs e)
        {
            // Same early return as the lab handler. Switching here cancels the lookup edit and
            // disables the lookup. The text box is enabled with whatever text it holds, which is
            // normally empty after the lab handler cleared it.
            if (this.nonLabEmployeeCheckEdit.Checked)
            {
                return;
            }

            this.nonLabEmployeeCheckEdit.Checked = true;
            this.nonLabEmployeeNameTextEdit.Enabled = true;

            this.labEmployeeCheckEdit.Checked = false;
            this.employeeLookUp.CancelEdit();
            this.employeeLookUp.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The components container may be null here, so it is disposed only when it
                // exists, before the base class disposes the child controls.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labEmployeeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.employeeLookUp = new SearchLookUpControl();
            this.nonLabEmployeeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.nonLabEmployeeNameTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.labEmployeeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nonLabEmployeeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nonLabEmployeeNameTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labEmployeeCheckEdit
            // 
            this.labEmployeeCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.labEmployeeCheckEdit.EditValue = true;
            this.labEmployeeCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.labEmployeeCheckEdit.Name = "labEmployeeCheckEdit";
            this.labEmployeeCheckEdit.Properties.Caption = "CheckEdit";
            this.labEmployeeCheckEdit.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
            this.labEmployeeCheckEdit.Properties.RadioGroupIndex = 0;
            this.labEmployeeCheckEdit.Size = new System.Drawing.Size(268, 19);
            this.labEmployeeCheckEdit.TabIndex = 0;
            // 
            // employeeLookUp
            // 
            this.employeeLookUp.DesignTimeElementType = null;
            this.employeeLookUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.employeeLookUp.SelectedId = null;
            this.employeeLookUp.IgnoredOnSearch = false;
            this.employeeLookUp.Location = new System.Drawing.Point(0, 19);
            this.employeeLookUp.MaximumSize = new System.Drawing.Size(1000, 24);
            this.employeeLookUp.MinimumSize = new System.Drawing.Size(100, 24);
            this.employeeLookUp.Name = "employeeLookUp";
            this.employeeLookUp.Size = new System.Drawing.Size(268, 24);
            this.employeeLookUp.TabIndex = 1;
            // 
            // nonLabEmployeeCheckEdit
            // 
            this.nonLabEmployeeCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.nonLabEmployeeCheckEdit.Location = new System.Drawing.Point(0, 43);
            this.nonLabEmployeeCheckEdit.Name = "nonLabEmployeeCheckEdit";
            this.nonLabEmployeeCheckEdit.Properties.Caption = "CheckEdit";
            this.nonLabEmployeeCheckEdit.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
            this.nonLabEmployeeCheckEdit.Properties.RadioGroupIndex = 0;
            this.nonLabEmployeeCheckEdit.Size = new System.Drawing.Size(268, 19);
            this.nonLabEmployeeCheckEdit.TabIndex = 2;
            this.nonLabEmployeeCheckEdit.TabStop = false;
            // 
            // nonLabEmployeeNameTextEdit
            // 
            this.nonLabEmployeeNameTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nonLabEmployeeNameTextEdit.Enabled = false;
            this.nonLabEmployeeNameTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.nonLabEmployeeNameTextEdit.Location = new System.Drawing.Point(0, 62);
            this.nonLabEmployeeNameTextEdit.Name = "nonLabEmployeeNameTextEdit";
            this.nonLabEmployeeNameTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.nonLabEmployeeNameTextEdit.Size = new System.Drawing.Size(268, 20);
            this.nonLabEmployeeNameTextEdit.TabIndex = 3;
            // 
            // EmployeeSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nonLabEmployeeNameTextEdit);
            this.Controls.Add(this.nonLabEmployeeCheckEdit);
            this.Controls.Add(this.employeeLookUp);
            this.Controls.Add(this.labEmployeeCheckEdit);
            this.Name = "EmployeeSelectorControl";
            this.Size = new System.Drawing.Size(268, 84);
            ((System.ComponentModel.ISupportInitialize)(this.labEmployeeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nonLabEmployeeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nonLabEmployeeNameTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
