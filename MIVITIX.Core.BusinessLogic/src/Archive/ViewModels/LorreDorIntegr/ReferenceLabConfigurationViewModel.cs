/*
 * Settings record for message exchange with one reference lab. It holds the account id, export and
 * import switches, sending and receiving application names, success and failure paths for each
 * direction, optional scheduler ids, and the delivery method and message format on each side. It
 * holds data only and performs no validation.
 */
#region

using System;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

#endregion

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.LorreDorIntegr
{
    [Obsolete("This wont be used anymore.")]
    public class ReferenceLabConfigurationViewModel
    {
        public string AccountId { get; set; }
        public bool EnableExport { get; set; }
        public bool EnableImport { get; set; }
        public string SendingApplication { get; set; }
        public string ReceivingApplication { get; set; }
        public string ExportSuccPath { get; set; }
        public string ExportFailPath { get; set; }
        public string ImportSuccPath { get; set; }
        public string ImportFailPath { get; set; }
        public int TargetConfigurationId { get; set; }
        public int ProviderConfigurationId { get; set; }
        public int ReferenceLabId { get; set; }
        public int? ExportSchedulerId { get; set; }
        public int? ImportSchedulerId { get; set; }
        public MessageDeliveryMethod MessageTarget { get; set; }
        public MessageDeliveryMethod MessageProvider { get; set; }
        public MessageFormat SendFormat { get; set; }
        public MessageFormat ReceivFormat { get; set; }
    }
}
