/*
 * Data access for microbiology Source entities: it returns all sources or the active ones as
 * SourceDTO projections, and reads or overwrites one source's comments by id.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.EntityFramework;
using System;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Sources
{

public class DAOSource : DAO<Data.Entities.Results.Microbiology.Sources.Source>, IDAOSource
{
	#region Constructors

	public DAOSource(EfUnitOfWork context) : base(context) { }
	public DAOSource(string connectionString, Data.EntityFramework.Services.SqlConfiguration configuration) : base(connectionString, configuration)
	{
	}

	#endregion

	#region Methods


	public IQueryable<Data.Entities.Results.Microbiology.Sources.Source> GetAllEntities()
	{
		return GetAll(false);
	}

	public IQueryable<SourceDTO> GetActiveDTO()
	{
		// The projection is applied to the query itself, so the result stays an IQueryable and
		// filtering added by callers happens before materialisation.
		return Projection().Invoke(GetActives());
	}

	#region Comments

	public string GetComments(int id)
	{
		var source = GetById(id);
		return source.Comments;
	}

	public void SetComments(int id, string comment)
	{
		var breakline = GetById(id);
		// Writes go through BulkCommit rather than Commit.
		breakline.Comments = comment;
		_context.Update(breakline);
		_context.BulkCommit();
	}

	#endregion

	#endregion

	#region Static Methods

	public static Func<IQueryable<Data.Entities.Results.Microbiology.Sources.Source>, IQueryable<SourceDTO>> Projection()
	{
		// StatusFormatted is derived from Active, so an active source shows "ACTIVE" and an
		// inactive one shows "INACTIVE".
		return query => query.Select(l => new SourceDTO()
			{
				Id = l.Id,
				Active = l.Active,
				Code = l.Code,
				Name = l.Name,
				ShortName = l.ShortName,
				Abbreviation = l.Abbreviation,
				Comments = l.Comments,
				StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
			}
		);
	}

	#endregion
}
}
