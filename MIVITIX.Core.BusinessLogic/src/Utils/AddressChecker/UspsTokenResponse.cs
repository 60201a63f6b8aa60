/*
 * Token reply whose snake_case keys are mapped to C# properties for both serializers. IssuedAt and
 * ExpiresIn are numeric, while the others, status included, stay strings.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    public class UspsTokenResponse
    {
        [JsonProperty("access_token")]
        [JsonPropertyName("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        [JsonPropertyName("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("issued_at")]
        [JsonPropertyName("issued_at")]
        public long IssuedAt { get; set; }

        /// <summary>
        /// ExpiresIn is an int and IssuedAt a long, so the issue time can hold values beyond the
        /// int range.
        /// </summary>
        [JsonProperty("expires_in")]
        [JsonPropertyName("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("status")]
        [JsonPropertyName("status")]
        public string Status { get; set; }

        [JsonProperty("scope")]
        [JsonPropertyName("scope")]
        public string Scope { get; set; }
    }
}
