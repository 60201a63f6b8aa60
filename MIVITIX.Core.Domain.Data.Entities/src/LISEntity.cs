/*
 * Abstract base that gives each persisted row an integer Id, an Active flag that starts true,
 * nullable created and modified dates, and a row version.
 */
using MIVITIX.Core.Domain.Data.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities
{
    [Serializable]
    public abstract class LISEntity : IDateable
    {
        public int Id { get; set; }
        public bool Active { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? LastModifiedDate { get; set; }


        protected LISEntity()
        {
            Active = true;
        }

        /// <summary>
        /// Timestamp marks this as the store-generated concurrency token.
        /// </summary>
        [Timestamp]
        public byte[] RowVersion { get; set; }
    }
}
