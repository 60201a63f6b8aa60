/*
 * Declares disposable operations on pathology parts: adding, editing and deleting parts, singly or
 * by a set of ids, attaching and removing part images, changing a part's position, and listing the
 * parts for one m2MTestId. Add and edit both return a PathologyPartKeyDTO.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology
{
    public interface IPathologyPartServices : IDisposable
    {
        PathologyPartKeyDTO AddPart(PathologyPartDTO part);

        void DeletePart(PathologyPartDTO part);

        void DeleteImagePart(int imageId);

        void AddImagePart(PathologyImagePartDTO image);

        PathologyPartKeyDTO EditPart(PathologyPartDTO part);

        void UpdatePartPosition(int id, int position, int oldId, int oldPosition);

        void DeletePart(IEnumerable<int> ids);

        IEnumerable<PathologyPartDTO> GetAll(int m2MTestId);
    }
}
