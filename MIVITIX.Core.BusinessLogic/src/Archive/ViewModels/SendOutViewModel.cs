/*
 * Extends the shared header with a test code and name plus a reference lab and its code.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class SendOutViewModel : CommonHeader
    {
		public string TestCode { get; set; }
		public string TestName { get; set; }

		public string ReferenceLab { get; set; }
		public string ReferenceCode { get; set; }
    }
}
