using System.ComponentModel;
using DevExpress.XtraEditors;

namespace App.Billing
{
    internal partial class BillingReportControl : XtraUserControl
    {
        /// <summary>
        /// Rows grow to the height their cell text needs (the designer of the microbiology review form sets it for
        /// both of its lists).
        /// </summary>
        [DefaultValue(false)]
        public bool AutoGrow
        {
            get { return gridView.OptionsView.RowAutoHeight; }
            set { gridView.OptionsView.RowAutoHeight = value; }
        }
    }
}
