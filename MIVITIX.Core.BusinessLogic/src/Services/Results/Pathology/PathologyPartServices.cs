/*
 * Reads and changes pathology parts and their images through one unit of work built from the
 * connection string. Parts are listed per M2MOrderTestId, created with their images, and edited by
 * comparing the stored images with the image list the caller sends. They are reordered by swapping
 * Sort values, and deleted either by id in chunks or by Code plus M2MOrderTestId. Edit and add
 * save with BulkCommit and return the part id with its image ids, while the single-row deletes and
 * the image insert save with Commit.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Pathology
{
    public class PathologyPartServices : IPathologyPartServices
    {
        private readonly IUnitOfWork _context;

        /// <inheritdoc />
        public PathologyPartServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <inheritdoc />
        public IEnumerable<PathologyPartDTO> GetAll(int m2MTestId)
        {
            // Only parts returned by GetActives are listed; the projection is deferred, so it runs
            // when the caller enumerates it.
            return _context.GetRepository<PathologyPart>()
                .GetActives()
                .Where(t => t.M2MOrderTestId == m2MTestId)
                .ProjectTo<PathologyPartDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <inheritdoc />
        public void DeletePart(IEnumerable<int> ids)
        {
            // Each chunk of ids is passed to its own BulkDeleteMultiple call.
            foreach (var chunkIds in ids.Split(chunkSize: 1000))
            {
                _context.BulkDeleteMultiple(_context.GetRepository<PathologyPart>()
                    .GetAll(noTracking: false)
                    .Where(x => chunkIds.Contains(x.Id)));
            }
        }

        /// <inheritdoc />
        public void UpdatePartPosition(int id, int position, int oldId, int oldPosition)
        {
            // Swaps the places of two parts: the moved part takes position and the displaced part
            // takes oldPosition. Example: moving part 5 from Sort 2 to 1 over part 9 is
            // UpdatePartPosition(5, 1, 9, 2).
            _context.Update<PathologyPart>(t => t.Id == id, t => new PathologyPart {Sort = position});
            _context.Update<PathologyPart>(t => t.Id == oldId, t => new PathologyPart {Sort = oldPosition});
        }

        /// <inheritdoc />
        public PathologyPartKeyDTO EditPart(PathologyPartDTO part)
        {
            // Single throws if no part, or more than one, has this id.
            var partEntity = _context
                .GetRepository<PathologyPart>()
                .GetAll(noTracking: false)
                .Single(t => t.Id == part.Id);

            partEntity.Description = part.Description;
            partEntity.Code = part.Code;

            // Find the removed images
            var imageIdsToDelete = partEntity.Images
                .Select(t => t.Id)
                .ToList()
                .Except(part.Images
                    .Where(t => t.ImageAdded == false)
                    .Select(t => t.Id))
                .ToList();

            // Delete it...
            foreach (var id in imageIdsToDelete)
            {
                var image = partEntity.Images.Single(x => x.Id == id);
                _context.Delete(image);
            }

            // Images flagged ImageAdded are inserted by their PathologyPartId rather than through
            // partEntity.Images.
            foreach (var image in part.Images.Where(t=> t.ImageAdded))
            {
                // It's a new image
                var imageEntity = new PathologyImagePart
                {
                    Name = image.Name,
                    Image = image.Image,
                    Thumbnail = image.Thumbnail,
                    Active = true,
                    PathologyPartId = part.Id
                };
                _context.Insert(imageEntity);
            }

            _context.BulkCommit();

            // The returned image ids are read from partEntity.Images after BulkCommit.
            return new PathologyPartKeyDTO(part.Id, partEntity.Images.Select(t => t.Id));
        }

        /// <inheritdoc />
        public PathologyPartKeyDTO AddPart(PathologyPartDTO part)
        {
            // Create the part
            var partEntity = new PathologyPart
            {
                Code = part.Code,
                Description = part.Description,
                Active = true,
                Name = part.Name,
                Sort = part.Sort,
                M2MOrderTestId = part.M2MOrderTestId,
                Images = new List<PathologyImagePart>()
            };

            foreach (var image in part.Images)
            {
                var imageEntity = new PathologyImagePart
                {
                    Name = image.Name,
                    Image = image.Image,
                    Thumbnail = image.Thumbnail,
                    Active = true
                };

                partEntity.Images.Add(imageEntity);
            }

            _context.Insert(partEntity);
            _context.BulkCommit();

            // Read after BulkCommit so the ids returned are those assigned when the part and its
            // images were inserted.
            return new PathologyPartKeyDTO(partEntity.Id, partEntity.Images.Select(t => t.Id));
        }

        /// <inheritdoc />
        public void DeletePart(PathologyPartDTO part)
        {
            var existingEntity = _context.GetRepository<PathologyPart>()
                .GetAll(noTracking: false)
                .Where(t => t.Code == part.Code && t.M2MOrderTestId == part.M2MOrderTestId)
                .SingleOrDefault();

            _context.Delete(existingEntity);
            _context.Commit();
        }

        /// <inheritdoc />
        public void DeleteImagePart(int imageId)
        {
            var imageEnity = _context.GetRepository<PathologyImagePart>().GetById(imageId);
            _context.Delete(imageEnity);
            _context.Commit();
        }

        /// <inheritdoc />
        public void AddImagePart(PathologyImagePartDTO image)
        {
            var imageEntity = new PathologyImagePart
            {
                Name = image.Name,
                Image = image.Image,
                Thumbnail = image.Thumbnail,
                Active = true,
                PathologyPartId = image.PathologyPartId
            };
            // The image is linked to its part only by PathologyPartId.
            _context.Insert(imageEntity);
            _context.Commit();
        }
    }
}
