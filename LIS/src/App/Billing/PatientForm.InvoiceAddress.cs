/*
 * Keeps the address editor enabled only while the invoice address checkbox is unticked, disabling
 * it whenever that box is checked.
 */
using DevExpress.XtraEditors;

using LIS.Express.Controls.AddressControl;


namespace App.Billing
{
	internal partial class PatientForm : GridForm
	{
		private ExpressAddressControl addressControl;
		private CheckEdit invoiceAddressCheck;
		private void UpdateAddressEnabled()
		{
			addressControl.Enabled = !invoiceAddressCheck.Checked;
		}
	}
}
