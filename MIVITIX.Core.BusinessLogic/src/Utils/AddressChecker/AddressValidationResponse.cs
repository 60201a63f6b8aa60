/*
 * Carries an address validation reply with the firm name, the address and extra delivery details.
 * Its attributes let Newtonsoft.Json and System.Text.Json map the same keys.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    public class AddressValidationResponse
    {
        [JsonProperty("firm")]
        [JsonPropertyName("firm")]
        public string Firm { get; set; }

        [JsonProperty("address")]
        [JsonPropertyName("address")]
        public USPS_AddressObject Address { get; set; }

        [JsonProperty("additionalInfo")]
        [JsonPropertyName("additionalInfo")]
        public USPS_AddressAdditionalInformationObject AdditionalInfo { get; set; }
    }
}
