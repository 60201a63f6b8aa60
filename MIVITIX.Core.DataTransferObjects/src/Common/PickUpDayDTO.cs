/*
 * Carries a pick-up day code together with a lock box id and location.
 */
namespace MIVITIX.Core.DataTransferObjects.Common;

public class PickUpDayDTO : LISDTO
{
	public string Code { get; set; }
	public string LockBoxId { get; set; }
	public string LockBoxLocation { get; set; }
	
	public PickUpDayDTO()
	{
	}
}
