/*
 * Mail message scopes with explicit values from 0 to 13; the default value is Unknown, and
 * reordering the members leaves their numbers unchanged.
 */
namespace MIVITIX.LIS.Messaging.Enums
{
    public enum MailMessageScope
    {
        Unknown = 0,
        Inquiry = 1,
        AdditionalCopies = 2,
        ReportRules = 3,
        Invoices = 4,
        Resend = 5,
        InquiryOnline = 6,
        Instant = 7,
        General = 8,
        Result = 9,
        PrintResult = 10,
        Requisition = 11,
        Statistics = 12,
        Critical = 13
    }
}
