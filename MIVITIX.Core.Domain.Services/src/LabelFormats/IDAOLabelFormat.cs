/*
 * Declares data access for label formats, with one query taking a list of names and returning
 * LabelFormat entities.
 */
namespace MIVITIX.Core.Domain.Services.LabelFormats
{
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Common.Labels;

    public interface IDAOLabelFormat : IDAO<LabelFormat>
    {
        IQueryable<LabelFormat> GetAllLabelFormatByName(List<string> name);
    }
}
