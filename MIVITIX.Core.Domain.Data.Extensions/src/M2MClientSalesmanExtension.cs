/*
 * Returns the full name of the linked salesman, reading Salesman without a null check.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;

namespace MIVITIX.Core.Domain.Data.Extensions
{
	public static class M2MClientSalesmanExtension
	{
		public static string GetSalesmanName(this M2MClientSalesman self)
		{
			return self.Salesman.GetFullName();
		}
	}
}
