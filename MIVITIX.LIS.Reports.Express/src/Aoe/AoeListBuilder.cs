/*
 * Flattens the orders' answers to order-entry questions into display rows tagged with their
 * order's Id. The rows are built once in the constructor, so FilterById can then pick out the rows
 * of one order.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.LIS.Reports.Express.ViewModels;
using Question = MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs.Question;

namespace Aoe
{
    internal class AoeListBuilder
    {
        private IEnumerable<AOEViewModel> _aoes;

        public AoeListBuilder(IEnumerable<Order> items)
        {
            Load(items);
        }

        private void Load(IEnumerable<Order> items)
        {
            // Produces one row per answer across all orders; ToList runs the projection once, so
            // later filtering does not re-read the orders.
            _aoes = items.SelectMany(i => i.TestTypeAnswers, (order, answer) => new AOEViewModel()
            {
                Id = order.Id,
                Question = answer.Question == null ? string.Empty : answer.Question.Text,
                Answer = GetAnswer(answer),
                Comments = answer.Comments
            }).ToList();
        }

        public IEnumerable<AOEViewModel> FilterById(int id)
        {
            return _aoes.Where(i => i.Id == id).ToList(); ;
        }
        /// <summary>
        /// Picks the answer to show: free text first, then a list selection, then Yes or No, else
        /// an empty string; a null Question skips every question-based case.
        /// </summary>
        private static string GetAnswer(OrderTestTypeAnswer answer)
        {
            if (!string.IsNullOrEmpty(answer.Text))
            {
                return answer.Text;
            }
            if (!string.IsNullOrEmpty(answer.Question?.AnswerSelectedFromList))
            {
                return answer.Question.AnswerSelectedFromList;
            }
            if (answer.Question?.AnswerYesNo == true)
            {
                return "Yes";
            }
            if (answer.Question?.AnswerYesNo == false)
            {
                return "No";
            }
            return string.Empty;
        }
    }
}
