/*
 * Shows tagged detail controls only on the first detail row after the group header whose handler
 * sets a flag; the detail handler applies that flag to every nested control tagged "ONE", then
 * clears it.
 */
using System.ComponentModel;

using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {
    /// <summary>
    /// Summary description for StandingOrderLogFax.
    /// </summary>
    public partial class StandingOrderLogFax : XtraReport {
        private const string HideTag = "ONE";
        private bool showTaggedControls;

        public StandingOrderLogFax() {
            InitializeComponent();
        }

        private void GroupFooter1_BeforePrint(object sender, CancelEventArgs e) {

        }

        private void Detail_BeforePrint(object sender, CancelEventArgs e) {
            HideControls(((DetailBand)sender).Controls);
            // Cleared after applying, so later rows in the same group hide the tagged cells.
            showTaggedControls = false;
        }

        private void HideControls(XRControlCollection controlsCollection) {
            foreach(XRControl control in controlsCollection) {
                // Recurses first so tagged cells nested inside tables are reached.
                HideControls(control.Controls);

                if (control.Tag != null) {
                    if ((string) control.Tag == HideTag) {
                        control.Visible = showTaggedControls;
                    }
                }
            }
        }

        private void GroupHeaderSite_BeforePrint(object sender, CancelEventArgs e) {
            showTaggedControls = true;
        }
    }
}
