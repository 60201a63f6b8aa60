/*
 * Builds one location view model in the constructor from the first active Location read through
 * the unit of work, then returns that same instance on every GetLocationViewModel call, so later
 * changes to the data are not picked up.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab;
using System.Linq;


namespace Aoe
{
    internal class LocationViewModelProvider
    {
        private LocationViewModel _locationViewModel;

        public LocationViewModelProvider(IUnitOfWork unitOfWork)
        {
            Location location = unitOfWork.GetRepository<Location>().GetActives().FirstOrDefault();
            Laboratory lab = location;

            // When there is no active location, lab is null and the view model keeps its default
            // values, so callers still get a non-null object.
            _locationViewModel = (lab == null) ? new LocationViewModel()
            : new LocationViewModel
            {
                LabName = lab.Name,
                LocationAddress = AddressHelper.GetFormattedAddress(lab.Address, lab.City, lab.State, lab.ZipCode, lab.ZipCodeExtra),
                LocationPhone = StringHelpers.MaskedPhoneOrFax(lab.Phone),
                LocationFax = StringHelpers.MaskedPhoneOrFax(lab.Fax)
            };
        }

        public LocationViewModel GetLocationViewModel()
        {
            return _locationViewModel;
        }
    }
}
