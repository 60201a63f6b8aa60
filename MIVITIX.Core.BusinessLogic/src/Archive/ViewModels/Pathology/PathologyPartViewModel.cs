/*
 * Turns a PathologyPart entity into a display model by copying its scalar fields and wrapping each
 * of its images in a PathologyImagePartViewModel. The public constructor first runs the private
 * one, so Images starts as an empty list, and it replaces that list only when the entity has
 * images. ChildList exposes the images again as a one-element ArrayList.
 */
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Shared;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology
{
    [Obsolete("This wont be used anymore.")]
    public class PathologyPartViewModel
    {

        /// <summary>
        /// The chained private constructor guarantees Images is non-null even when
        /// pathologyPart.Images is null.
        /// </summary>
        public PathologyPartViewModel(PathologyPart pathologyPart)
              : this()
        {
            this.Id = pathologyPart.Id;
            this.Code = pathologyPart.Code;
            this.Name = pathologyPart.Name;
            this.Description = pathologyPart.Description;
            this.M2MOrderTestId = pathologyPart.M2MOrderTestId;
            this.Sort = pathologyPart.Sort;
            if (pathologyPart.Images != null)
            {
                this.Images = pathologyPart.Images.Select(t => new PathologyImagePartViewModel(t)).ToList();
            }
        }

        private PathologyPartViewModel()
        {
            this.Images = new List<PathologyImagePartViewModel>();
        }

        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int M2MOrderTestId { get; set; }

        public int Sort { get; set; }

        /// <summary>
        /// Builds a new ArrayList on each read whose single element is the whole image array, so
        /// three images give Count 1, holding an array of length 3.
        /// </summary>
        public ArrayList ChildList { get { return new ArrayList { this.Images.ToArray() }; } }

        /// <summary>
        /// Readonly only stops reassignment outside the constructors; callers can still add or
        /// remove images in the list.
        /// </summary>
        public readonly List<PathologyImagePartViewModel> Images;
    }
}
