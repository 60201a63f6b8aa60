/*
 * Builds the email view model for a transmission record, combining the sender's name, the
 * destination, the outcome and the creation moment as display text.
 */
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Messaging.Email.Render.Extensions
{
    public static class LISOnlineSendingProjection
    {
        public static LISOnlineSendingViewModel Transmission2LisOnlineSendingViewModelProjection(this Transmission self)
        {
            LISOnlineSendingViewModel vm = new LISOnlineSendingViewModel
            {
                FullName = self.LisOnlineSenderFirstName + " " + self.LisOnlineSenderLastName
            };



            // Email destinations get an "@" prefix, so value "x" becomes "@x"; other destination
            // types show the raw value.
            vm.Destination = (self.Target.GetDestinationType() == DestinationType.EMail ? "@" : "") + self.Target.GetDestinationValue();
            // Any status other than Confirmed counts as failure.
            vm.Success = self.Status == TransmissionStatus.Confirmed;
            vm.ExtendedStatus = self.ExtendedStatus;
            vm.CreationDate = self.CreationDate.ToShortDateString();
            vm.CreationTime = self.CreationDate.ToShortTimeString();


            return vm;
        }
    }
}
