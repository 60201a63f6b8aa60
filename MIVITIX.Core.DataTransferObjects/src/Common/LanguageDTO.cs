/*
 * Copies a Language entity's Id, Name and Active flag into a transferable shape.
 */
namespace MIVITIX.Core.DataTransferObjects.Common;

public class LanguageDTO : LISDTO
{
	public string Name { get; set; }
	
	public LanguageDTO()
	{
	}
	
	public LanguageDTO(Domain.Data.Entities.Common.Language l)
	{
		Id = l.Id;
		Name = l.Name;
		Active = l.Active;
	}
}
