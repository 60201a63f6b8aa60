/*
 * Groups the client, patient and order display models into one header that other view models
 * inherit.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class CommonHeader
    {
		public ClientInfoViewModel Client { get; set; }
		public PatientInfoViewModel Patient { get; set; }
		public OrderInfoViewModel Order { get; set; }
	}
}
