/*
 * Flattens the test-type answers of a set of requisitions into AOE view models once, at
 * construction, and then serves them filtered by requisition id. Each answer becomes one row
 * carrying its requisition's id, its question text, one display answer and its comments.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.LIS.Reports.Express.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Aoe
{
    class AoeAnswerList
    {        
        private IEnumerable<AOEViewModel> aoes;

        public AoeAnswerList(IEnumerable<Requisition> requisitions)
        {
            CreateAOEs(requisitions);
        }

        private void CreateAOEs(IEnumerable<Requisition> requisitions)
        {
            // Produces one view model per answer, tagged with the owning requisition's Id, so a
            // requisition with no answers contributes nothing. ToList stores the rows so each
            // lookup filters the list instead of rerunning the projection.
            this.aoes = requisitions.SelectMany(r => r.TestTypeAnswers,
                                        (req, ans) => new AOEViewModel
                                        {
                                            Id = req.Id,
                                            Question = ans.Question == null ? string.Empty : ans.Question.Text,
                                            Answer = GetAoeText(ans),
                                            Comments = ans.Comments
                                        }).ToList();
        }

        public IEnumerable<AOEViewModel> GetAoesById(int id)
        {
            return this.aoes.Where(a => a.Id == id).ToList();
        }

        /// <summary>
        /// Picks one display value in a fixed order: free text, then the list selection, then the
        /// yes/no flag. A missing question or an unset flag gives an empty string.
        /// </summary>
        private static string GetAoeText(RequisitionTestTypeAnswer answer)
        {
            if (!string.IsNullOrEmpty(answer.Text))
                return answer.Text;
            if (!string.IsNullOrEmpty(answer.Question?.AnswerSelectedFromList))
                return answer.Question.AnswerSelectedFromList;
            if (answer.Question?.AnswerYesNo ?? false)
                return "Yes";
            if (answer.Question?.AnswerYesNo == false)
                return "No";
            return string.Empty;
        }
    }
}
