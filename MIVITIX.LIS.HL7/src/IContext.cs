/*
 * Read-only settings used when building messages: version, character set and country, nullable
 * accept and application acknowledgement types, sending and receiving application and facility,
 * and processing. These parallel the values in the HL7Configuration section.
 */
using System;
using System.Text;

namespace MIVITIX.LIS.HL7
{
    public interface IContext
    {
        string CharacterSet { get; }
        string Version { get; }
        string Country { get; }
        MIVITIX.LIS.HL7.Models.Enums.Acknowledgement? AcceptAcknowledgementType { get; }
        MIVITIX.LIS.HL7.Models.Enums.Acknowledgement? ApplicationAcknowledgementType { get; }
        MIVITIX.LIS.HL7.Encoding.Binding.Settings.Application SendingApplication { get; }
        MIVITIX.LIS.HL7.Encoding.Binding.Settings.Application ReceivingApplication { get; }
        MIVITIX.LIS.HL7.Encoding.Binding.Settings.Facility SendingFacility { get; }
        MIVITIX.LIS.HL7.Encoding.Binding.Settings.Facility ReceivingFacility { get; }
        MIVITIX.LIS.HL7.Encoding.Binding.Settings.Processing Processing { get; }
    }
}
