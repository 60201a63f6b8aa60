/*
 * Holds the extra delivery details of a validated address, each kept as a string. Matching
 * Newtonsoft.Json and System.Text.Json names let either serializer read it.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    public class USPS_AddressAdditionalInformationObject
    {
        [JsonProperty("deliveryPoint")]
        [JsonPropertyName("deliveryPoint")]
        public string DeliveryPoint { get; set; }

        [JsonProperty("carrierRoute")]
        [JsonPropertyName("carrierRoute")]
        public string CarrierRoute { get; set; }

        /// <summary>
        /// These two keys are upper case in the JSON, unlike the camelCase keys around them, so the
        /// names must match exactly.
        /// </summary>
        [JsonProperty("DPVConfirmation")]
        [JsonPropertyName("DPVConfirmation")]
        public string DPVConfirmation { get; set; }

        [JsonProperty("DPVCMRA")]
        [JsonPropertyName("DPVCMRA")]
        public string DPVCMRA { get; set; }

        [JsonProperty("business")]
        [JsonPropertyName("business")]
        public string Business { get; set; }

        [JsonProperty("centralDeliveryPoint")]
        [JsonPropertyName("centralDeliveryPoint")]
        public string CentralDeliveryPoint { get; set; }

        [JsonProperty("vacant")]
        [JsonPropertyName("vacant")]
        public string Vacant { get; set; }
    }
}
