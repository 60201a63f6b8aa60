/*
 * A birth-date editor that shows the age beside the date as whole years, months or days. Edits to
 * the date editor refresh the age label only while ShowAge is on. Setting Value also refreshes it,
 * whatever ShowAge is.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.DataAnnotations;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using MIVITIX.Core.BusinessLogic.Utils;

namespace LIS.Express.Controls.Patient
{
    public partial class ExpressBirthDateAge : DevExpress.XtraEditors.XtraUserControl
    {
        const string ageUnknown = "0 D";
        private bool _showAge = true;

        public ExpressBirthDateAge()
        {
            InitializeComponent();
            // Replaces the designer's label text, so an empty editor shows the "0 D" placeholder.
            this.lblAge.Text = ageUnknown;
        }

        [Browsable(true)]
        public DateTime MaxDate
        {
            get { return this.cxDateBirthDateOfBirth.Properties.MaxValue; }
            set { this.cxDateBirthDateOfBirth.Properties.MaxValue = value; }
        }

        [Browsable(true)]
        public bool ShowAge
        {
            get { return _showAge; }
            set
            {
                _showAge = value;
                this.lblTitle.Visible = _showAge;
                this.lblAge.Visible = _showAge;
            }
        }

        [Browsable(false)]
        public DateTime? Value
        {
            get { return (DateTime?)this.cxDateBirthDateOfBirth.EditValue; }
            set {
                // A null value is ignored and the old date stays; call Clear to empty the editor.
                if (value.HasValue)
                {
                    this.cxDateBirthDateOfBirth.EditValue = value.Value;
                    this.UpdateAge();
                }
            }
        }

        [Browsable(false)]
        public string Age
        {
            get
            {
                return DateHelper.CalculateAge((DateTime?)this.cxDateBirthDateOfBirth.EditValue);
            }
        }

        public void Clear()
        {
            this.cxDateBirthDateOfBirth.EditValue = null;
        }

        private void UpdateAge()
        {
            if (cxDateBirthDateOfBirth.EditValue != null)
            {
                var age = DateHelper.CalculateAge((DateTime)cxDateBirthDateOfBirth.EditValue);
                // The first nonzero part of the tuple wins, so (0, 5, 12) shows "5 M" and (0, 0,
                // 12) shows "12 D".
                lblAge.Text = age.Item1 == 0 ? (age.Item2 == 0 ? age.Item3 + " D" : age.Item2 + " M") : age.Item1 + " Y";
            }
            else
            {
                lblAge.Text = ageUnknown;
            }
        }

        private void cxDateBirthDateOfBirth_EditValueChanged(object sender, EventArgs e)
        {
            // With ShowAge off, the label goes stale. Switching ShowAge back on does not recompute
            // the age until the next edit or Value set.
            if (_showAge)
            {
                UpdateAge();
            }
        }
    }
}
