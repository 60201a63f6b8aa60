/*
 * Passes each incoming status event's arguments to HandleOrderActionAsync and awaits its
 * completion.
 */
using System;

namespace App.Billing
{
	internal partial class OrderPickerForm : ScannerForm
	{
		private async void ProcessAsync(object sender, StatusEventArgs request)
		{
			await HandleOrderActionAsync(request);
		}
	}
}
