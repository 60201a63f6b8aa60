using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.Comments;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PathologyReportForm
    {
        /// <summary>
        /// Reads the stored pathology templates (Id and Name feed the template lookup) on a
        /// pool thread.
        /// </summary>
        private Task<List<PathologyTemplateDTO>> LoadTemplatesAsync()
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyService>())
                {
                    return service.GetAllEntities().ToList();
                }
            });
        }

        /// <summary>
        /// Looks up the text of the active comment whose code was typed in the search box; an
        /// unknown code gives null.
        /// </summary>
        private sealed class CommentLookup
        {
            public string commentCode;

            internal string GetCommentDescription()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CommentService>())
                {
                    return service.GetActive().Where(c => c.Code == commentCode).Select(c => c.Description).FirstOrDefault();
                }
            }
        }
    }
}
