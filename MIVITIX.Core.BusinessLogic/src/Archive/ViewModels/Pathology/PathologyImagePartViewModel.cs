/*
 * Carries one pathology image for display by copying the id, part link, image bytes, thumbnail
 * bytes and name from a PathologyImagePart entity. The copying constructor marks the image as
 * selected. The empty constructor leaves every property at its default.
 */
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Shared;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology
{
    [Obsolete("This wont be used anymore.")]
    public class PathologyImagePartViewModel
    {
        /// <summary>
        /// Copies the entity's fields directly, so the image and thumbnail arrays are shared with
        /// the entity rather than cloned, and sets Selected to true for every image built this way.
        /// </summary>
        public PathologyImagePartViewModel(PathologyImagePart imagePart)
        {
            this.Id = imagePart.Id;
            this.PathologyPartId = imagePart.PathologyPartId;
            this.Image = imagePart.Image;
            this.Thumbnail = imagePart.Thumbnail;
            this.Name = imagePart.Name;
            this.Selected = true;
        }

        /// <summary>
        /// Leaves Selected and ImageAdded false and the byte arrays null until a caller assigns
        /// them.
        /// </summary>
        public PathologyImagePartViewModel() { }

        public int PathologyPartId { get; set; }

        public byte[] Image { get; set; }

        public byte[] Thumbnail { get; set; }

        public string Name { get; set; }

        public int Id { get; set; }

        public bool ImageAdded { get; set; }

        public bool Selected { get; set; }
    }
}
