/*
 * Display and status helpers for a BillingInformation record. The name accessors return empty text
 * when the related BillType, Payer or insured address reference is null. ActiveStatus checks the
 * date range first and then the bill type's or payer's active flag. DisplayText joins the bill
 * type, the payer and the billing order into one label.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class BillingInformationExtension
    {
        public static string BillTypeName(this BillingInformation billingInformation)
        {
            return billingInformation.BillType == null ? string.Empty : billingInformation.BillType.Name;
        }

        public static string PayerName(this BillingInformation billingInformation)
        {
            return billingInformation.Payer == null ? string.Empty : billingInformation.Payer.Name;
        }

        public static string InsuredCityName(this BillingInformation billingInformation)
        {
            return billingInformation.InsuredCity == null ? string.Empty : billingInformation.InsuredCity.Name;
        }

        public static string InsuredStateCodeName(this BillingInformation billingInformation)
        {
            return billingInformation.InsuredState == null ? string.Empty : billingInformation.InsuredState.USPCode;
        }

        public static string InsuredZipCodeNumber(this BillingInformation billingInformation)
        {
            // Joins the zip code and its extra digits with no separator, e.g. Code 12345 with
            // extra 6789 gives 123456789; a null extra adds nothing.
            return billingInformation.InsuredZipCode == null ? "" : string.Format("{0}{1}", billingInformation.InsuredZipCode.Code, billingInformation.InsuredZipCodeExtra ?? string.Empty);
        }

        public static bool ActiveStatus(this BillingInformation billingInformation)
        {
            var result = true;
            var now = DateTime.Now;
            // The branches are exclusive and checked in order, so the first failing condition
            // decides; with both dates set, the record is active only inside the inclusive range
            // StarDate to EndDate, compared in local time, and with neither date set the date
            // checks pass.
            if (billingInformation.StarDate != null && billingInformation.EndDate != null &&
                (now < billingInformation.StarDate || now > billingInformation.EndDate))
            {
                result = false;
            }
            else if (billingInformation.StarDate != null && billingInformation.EndDate == null &&
                     now < billingInformation.StarDate)
            {
                result = false;
            }
            else if (billingInformation.StarDate == null && billingInformation.EndDate != null &&
                     now > billingInformation.EndDate)
            {
                result = false;
            }
            else if (billingInformation.BillType != null && !billingInformation.BillType.Multiple_Payor &&
                     !billingInformation.BillType.Active)
            {
                // Reached only when the dates pass: an inactive single-payer BillType disables the
                // record, while for a multiple-payer BillType the Payer's Active flag decides
                // instead, and a null Payer leaves the record active.
                result = false;
            }
            else if (billingInformation.BillType != null && billingInformation.Payer != null && billingInformation.BillType.Multiple_Payor &&
                     !billingInformation.Payer.Active)
            {
                result = false;
            }
            return result;
        }
        public static string DisplayText(this BillingInformation billingInformation)
        {
            Payer payer = null;
            // Payer and BillType are used only when their ids are set, so a navigation value
            // without an id is ignored.
            if (billingInformation.PayerId != null)
                payer = billingInformation.Payer;
            BillType billtype = null;
            if (billingInformation.BillTypeId != null)
                billtype = billingInformation.BillType;

            var payerNameText = payer == null ? "" : (", " + payer.Name);
            var billTypeNameText = billtype == null ? "" : billtype.Name;
            var billingOrderText = billingInformation.BillingOrder;
            // Bill type name, then a comma, then the payer text (which carries its own leading
            // comma and space), then the billing order in square brackets.
            var text = string.Format("{0},{1} [{2}]", billTypeNameText, payerNameText, billingOrderText);
            return text;
        }
    }
}
