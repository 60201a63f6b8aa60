/*
 * Defines a test category with a name of at most 30 characters and a free-text comment.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests
{
    public class TestCategory : LISEntity
    {
        [MaxLength(30)]
        public string Name { get; set; }

        public string Comment { get; set; }
    }
}
