/*
 * Builds a line for every specimen type, active or not, then overlays saved amounts and test flags
 * from ListItems.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;


namespace App.Billing
{
	internal class SpecimenTypeRelation : IDtoRepository<SpecimenTypeLine>
	{
		public SpecimenTypeRelation() { }
		public int? Id { get; set; }

		public IList<int> ListIds { get; set; }

		/// <summary>
		/// Saved lines whose Amount and AddedByTest override the defaults; this must be set before
		/// GetPrimaryAllElements, as a null list throws.
		/// </summary>
		public IList<SpecimenTypeLine> ListItems { get; set; }

		public IList<int> GetForeignIds()
		{
			return ListIds;
		}

		public IList<SpecimenTypeLine> GetPrimaryAllElements()
		{
			var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SpecimenTypeService>();
			// GetAll includes inactive types, and every line starts with Amount 1, so a type
			// absent from ListItems stays at 1.
			var list = service.GetAll().Select(sp => new SpecimenTypeLine { Id = sp.Id, Active = sp.Active, Code = sp.Code, Name = sp.Name, Amount = 1 }).ToList();
			foreach (var item in ListItems)
			{
				var index = list.FindIndex(x => x.Id == item.Id);
				// SingleOrDefault throws if two types share an Id; an item with no matching Id is
				// skipped.
				var element = list.SingleOrDefault(x => x.Id == item.Id);
				if (element != null)
				{
					element.Amount = item.Amount;
					element.AddedByTest = item.AddedByTest;
					list.RemoveAt(index);
					list.Insert(index, element);
				}
			}
			return list;
		}
	}
}
