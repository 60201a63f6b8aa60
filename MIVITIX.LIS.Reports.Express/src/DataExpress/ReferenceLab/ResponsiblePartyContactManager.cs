/*
 * Builds the guarantor block for an order's patient. It uses the patient contact with the lowest
 * Order value, and falls back to the attorney with the lowest Order value only when the patient
 * has no contacts. Both branches format the name as "Last, First" and the address through
 * AddressHelper. When there is neither a contact nor an attorney, the result is null.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.Core.BusinessLogic.Utils;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DataExpress.ReferenceLab
{
    public static class ResponsiblePartyContactManager
    {
        public static ResponsiblePartyContactViewModel Get(Order order)
        {
            // OrderBy is stable, so among contacts that share an Order value the earlier one in
            // the collection wins. For example, Orders 3, 1, 1 pick the first of the two entries
            // with 1.
            var responsibleParty = order.Patient.Contacts
                .OrderBy(x => x.Order)
                .FirstOrDefault();

            if (responsibleParty != null)
            {
                return new ResponsiblePartyContactViewModel
                {
                    GuarantorName = responsibleParty.Contact.LastName + ", " + responsibleParty.Contact.FirstName,
                    GuarantorTel = responsibleParty.Contact.Phone,
                    GuarantorAddress = AddressHelper.GetFormattedAddress(responsibleParty.Contact.Address,
                        responsibleParty.Contact.City, responsibleParty.Contact.State, responsibleParty.Contact.ZipCode,
                        responsibleParty.Contact.ZipCodeExtra),
                    GuarantorRelationShip = responsibleParty.Relationship
                };
            }

            var attorney = order.Patient.Attorney.OrderBy(x => x.Order).FirstOrDefault();

            if (attorney==null)
            {
                return null;
            }

            return new ResponsiblePartyContactViewModel
            {
                GuarantorName = attorney.Attorney.LastName + ", " + attorney.Attorney.FirstName,
                GuarantorTel = attorney.Attorney.Phone,
                GuarantorAddress = AddressHelper.GetFormattedAddress(attorney.Attorney.Address,
                    attorney.Attorney.City, attorney.Attorney.State, attorney.Attorney.ZipCode,
                    attorney.Attorney.ZipCodeExtra),
                GuarantorRelationShip = attorney.Relationship,
            };
        }
    }
}
