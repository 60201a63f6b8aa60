/*
 * Maps an online payment into its email view model: payer name, payment code, the total of its
 * approved payments and the credit card details.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;

namespace MIVITIX.LIS.Messaging.Email.Render.Extensions
{
    public static class OnlinePaymentProjection
    {

        public static OnlinePaymentViewModel Payment2OnlinePaymentViewModelProjection(this OnlinePayment self)
        {
            OnlinePaymentViewModel vm = new OnlinePaymentViewModel
            {
                Name = (self.PatientId == null ? self.Client.Name : self.Patient.FullName())
            };
            vm.OnlinePaymentNumber = self.Code;
            // The sum is zero with no approvals; values 40 and 60 give 100.
            vm.OriginalPayment = self.ApprovedPayments.Sum(x => x.ApprovedPaymentValue);
            vm.CreditCardType = EnumHelper.ValueToString<CreditCardType>(self.CreditCard.Type, true);
            vm.CreditCardNumber = self.CreditCard.CreditCardNumber;





            return vm;
        }
    }
}
