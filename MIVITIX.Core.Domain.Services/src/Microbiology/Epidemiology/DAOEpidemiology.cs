namespace MIVITIX.Core.Domain.Services.Microbiology.Epidemiology
{
    using System;
    using System.Linq;
    using MIVITIX.Core.Domain.Data.Entities.Reports;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

    public class DAOEpidemiology : DAO<Epidemiology>, IDAOEpidemiology
    {
        public DAOEpidemiology(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<Epidemiology> GetAllEntities()
        {
            return GetAll(false);
        }

        public string GetComments(int id)
        {
            return GetAll(true).Where(x => x.Id == id).Select(x => x.Comment).FirstOrDefault();
        }

        public void SetComments(int id, string comment)
        {
            var entity = GetById(id);
            entity.Comment = comment;
            Update(entity);
        }

        public static Func<IQueryable<Epidemiology>, IQueryable<EpidemiologyDTO>> Projection()
        {
            return data => data.Select(x => new EpidemiologyDTO
            {
                Id = x.Id,
                Active = x.Active,
                RowVersion = x.RowVersion,
                ClientId = x.ClientId,
                ClientName = x.Client.Name,
                MonthlyAverageCensus = x.MonthlyAverageCensus,
                NosocomialInfections = x.NosocomialInfections,
                Year = x.Year,
                Month = x.Month
            });
        }
    }
}
