/*
 * Gathers a patient's active responsible parties, first the linked contacts and then the linked
 * attorneys, and maps each one to a ContactModel with its address flattened into codes and names.
 * Both sources use the same mapping. Results are streamed lazily through an iterator, so no query
 * runs until the caller enumerates.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Billing.HL7.Model;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;

namespace App.Billing
{
	internal static partial class BillableItemBuilder
	{
		/// <summary>
		/// Because this is an iterator, the unit of work must stay usable until enumeration ends.
		/// </summary>
		public static IEnumerable<ContactModel> GetResponsiblePartyForAscension(IUnitOfWork unitOfWork, int contactIdFilter)
		{
			var repository = unitOfWork.GetRepository<ResponsiblePartyContacts>();
			// contactIdFilter is matched against PatientId, not a contact id.
			var queryContactsLIS = repository.GetActives().Where(x => x.PatientId == contactIdFilter);
			
			// Missing country, state or city become empty strings. A zip code of 12345 with extra
			// 6789 gives "12345-6789"; with an empty extra it gives just "12345".
			var queryContactsOut = queryContactsLIS.Select(x => new ContactModel
			{
				Firstname            = x.Contact.FirstName,
				Lastname             = x.Contact.LastName,
				Phone                = x.Contact.Phone,
				Relationship         = x.Relationship,
				Position             = x.Order,
				Address              = new AddressModel
				{
					Country = x.Contact.Country == null ? string.Empty : x.Contact.Country.ISOCode,
					State   = x.Contact.State == null ? string.Empty : x.Contact.State.USPCode,
					City    = x.Contact.City == null ? string.Empty : x.Contact.City.Name,
					ZipCode = string.IsNullOrEmpty(x.Contact.ZipCodeExtra) ? x.Contact.ZipCode == null ? string.Empty : x.Contact.ZipCode.Code : x.Contact.ZipCode.Code + "-" + x.Contact.ZipCodeExtra,
					Street  = x.Contact.Address
				}
			});

			foreach (var item in queryContactsOut)
			{
				yield return item;
			}

			// The attorney query is only built after every contact has been yielded.
			var queryAttorneys = unitOfWork.GetRepository<ResponsiblePartyAttorney>().GetActives().Where(x => x.PatientId == contactIdFilter);
			var queryAttorneyResult = queryAttorneys.Select(x => new ContactModel
			{
				Firstname    = x.Attorney.FirstName,
				Lastname     = x.Attorney.LastName,
				Phone        = x.Attorney.Phone,
				Relationship = x.Relationship,
				Position     = x.Order,
				Address      = new AddressModel
				{
					Country = x.Attorney.Country == null ? string.Empty : x.Attorney.Country.ISOCode,
					State   = x.Attorney.State == null ? string.Empty : x.Attorney.State.USPCode,
					City    = x.Attorney.City == null ? string.Empty : x.Attorney.City.Name,
					ZipCode = string.IsNullOrEmpty(x.Attorney.ZipCodeExtra) ? x.Attorney.ZipCode == null ? string.Empty : x.Attorney.ZipCode.Code : x.Attorney.ZipCode.Code + "-" + x.Attorney.ZipCodeExtra,
					Street  = x.Attorney.Address
				}
			});

			foreach (var item in queryAttorneyResult)
			{
				yield return item;
			}
		}
	}
}
