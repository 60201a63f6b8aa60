/*
 * Adds one tests text field to the shared client, patient and order header.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class LoadListViewModel : CommonHeader
	{
	    public string Tests { get; set; }
    }
}
