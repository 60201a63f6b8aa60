/*
 * Holds one answer to a question on a requisition test, mapped from a RequisitionAnswer entity.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;

[Serializable]
public class RequisitionsAnswerDTO : LISDTO
{	
    public string Code { get; set; }
	public int TestId { get; set; }
    public int QuestionId { get; set; }
    public string Text { get; set; }
    public string Comments { get; set; }
    public int RequisitionId { get; set; }
	
    public RequisitionsAnswerDTO()
    {
    }

    public RequisitionsAnswerDTO(Domain.Data.Entities.OrderEntry.AOEs.RequisitionAnswer a)
    {
        Id = a.Id;
		Active = a.Active;
		// Reads a.Question without a null check, so the Question navigation must be loaded or this
		// line throws.
		Code = a.Question.Code;
		TestId = a.TestId;
		QuestionId = a.QuestionId;
		Text = a.Text;
		Comments = a.Comments;
		RequisitionId = a.RequisitionId;
    }
}
