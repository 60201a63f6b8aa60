/*
 * Declares a disposable service over Epidemiology entities, with a composable entity query and
 * getting and setting of comments by id.
 */
using MIVITIX.Core.Domain.Data.Entities.Reports;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    public interface IEpidemiologyService: IDisposable
    {
        IQueryable<Epidemiology> GetAllEntities();
        string GetComments(int id);
        void SetComments(int id, string comment);
    }
}
