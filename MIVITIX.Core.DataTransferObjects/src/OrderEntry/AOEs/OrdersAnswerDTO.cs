/*
 * Holds one answer to a question on an order test, mapped from an OrderAnswer entity.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;

[Serializable]
public class OrdersAnswerDTO : LISDTO
{	
    public string Code { get; set; }
	public int TestId { get; set; }
    public int QuestionId { get; set; }
    public string Text { get; set; }
    public string Comments { get; set; }
    public int OrderId { get; set; }

    public OrdersAnswerDTO()
    {
    }

    public OrdersAnswerDTO(MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs.OrderAnswer o)
	{
        Id = o.Id;
		// Reads o.Question without a null check, so the Question navigation must be loaded or this
		// line throws.
		Code = o.Question.Code;
		TestId = o.TestId;
		QuestionId = o.QuestionId;
		Text = o.Text;
		Comments = o.Comments;
		Active = o.Active;
        OrderId = o.OrderId;
	}
}
