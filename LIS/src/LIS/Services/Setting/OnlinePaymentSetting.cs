/*
 * Holds online payment options: which payment methods are enabled, an optional third-party
 * provider, and account details with an access token and an optional expiry date.
 */
using System;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace LIS.Services.Setting
{
	internal class OnlinePaymentSetting
	{
		/// <summary>
		/// Null means no provider has been chosen.
		/// </summary>
		public ThirdPartyPayment? ThirdPartyType { get; set; }
		public bool BrowserPaymentMethod { get; set; }
		public bool ThirdPartyPaymentMethod { get; set; }
		public string Account { get; set; }
		public string AccountId { get; set; }
		public string AccessToken { get; set; }
		public DateTime? ExpireDate { get; set; }
	}
}
