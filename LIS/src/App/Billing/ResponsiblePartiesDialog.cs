using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Controls.Patient.ExpressResponsibleParty;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Edits a patient's responsible parties (contacts and attorneys) in the responsible party
    /// control; the patient form saves what GetOrderedResponsibleParties returns when the dialog
    /// closes with OK.
    /// </summary>
    internal class ResponsiblePartiesDialog : ScannerForm
    {
        private readonly ResponsiblePartyControl partiesControl = new ResponsiblePartyControl { Dock = DockStyle.Fill };

        public ResponsiblePartiesDialog()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = LIS.Properties.Resources.Cancel, DialogResult = DialogResult.Cancel };
            var accept = new Button { Text = LIS.Properties.Resources.Accept, DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(accept);
            Controls.Add(partiesControl);
            Controls.Add(buttons);
            AcceptButton = accept;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Shows the patient's current parties; the contact and attorney pickers start with them
        /// chosen.
        /// </summary>
        public void SetResponsibleParties(List<ResponsiblePartyDTO> parties)
        {
            partiesControl.UpdateDatasourseByIds(
                parties,
                parties.Where(party => party.Type == ResponsiblePartyType.Contact).Select(party => party.Id).ToList(),
                parties.Where(party => party.Type == ResponsiblePartyType.Attorney).Select(party => party.Id).ToList());
        }

        /// <summary>
        /// The parties in the order the control lists them.
        /// </summary>
        public List<ResponsiblePartyDTO> GetOrderedResponsibleParties()
        {
            return partiesControl.AllEntities.ToList();
        }
    }
}
