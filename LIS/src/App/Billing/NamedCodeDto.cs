/*
 * Data object holding a name and a code, plus a read-only status label derived from the inherited
 * Active flag.
 */
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing;

internal class NamedCodeDto : LISDTO
{
	public string Name { get; set; }

	public string Code { get; set; }

	public string StatusLabel
	{
		get
		{
			if(!this.Active)
			{
				return ResourceStrings.GetString2(8837);
			}
			return ResourceStrings.GetString2(8854);
		}
	}
}
