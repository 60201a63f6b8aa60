/*
 * Describes one saved batch export: its file, creation date, included orders and count, and who
 * exported it.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
    public class BatchSearchDTO : LISDTO
    {
        public string Path { get; set; }

        /// <summary>
        /// The Path property hides System.IO.Path here, so the class is named through global::; a
        /// null or empty path gives an empty name.
        /// </summary>
        public string FileName => string.IsNullOrEmpty(Path) ? string.Empty : global::System.IO.Path.GetFileName(Path);
        public DateTime CreationDate { get; set; }
        public IEnumerable<int> OrderIds { get; set; }
        public Employee Employee { get; set; }
        public int OrdersCount { get; set; }
        public string ExportedBy { get; set; }
    }
}
