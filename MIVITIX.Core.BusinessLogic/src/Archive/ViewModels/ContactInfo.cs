/*
 * Describes a contact with length-limited name and phone fields, a display name built as "Last,
 * First", and a checksum string computed from type, full name, phone and order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.BusinessLogic.Utils;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
	public class ContactInfo
    {
        public int Id { get; set; }
	    
		[MaxLength(50)]
        public string FirstName { get; set; }

		[MaxLength(50)]
        public string LastName { get; set; }

		[MaxLength(21)]
        public string Phone { get; set; }

        public string Code { get; set; }

        public int Order { get; set; }

        public char Type { get; set; }

        public string FullName => $"{LastName}, {FirstName}";

        /// <summary>
        /// Code and Id are not part of the checksum input, so contacts that differ only in those
        /// give the same input string.
        /// </summary>
        public string Hash => Checksum.GetCheckSum($"{Type}{FullName}{Phone}{Order}");
    }
}
