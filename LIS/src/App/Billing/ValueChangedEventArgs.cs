/*
 * Event arguments that carry a single PathologyReportItem, which the constructor stores.
 */
using System;

namespace App.Billing
{
	internal class ValueChangedEventArgs : EventArgs
	{
		public PathologyReportItem Change;

		public ValueChangedEventArgs(PathologyReportItem change)
		{
			Change = change;
		}
	}
}
