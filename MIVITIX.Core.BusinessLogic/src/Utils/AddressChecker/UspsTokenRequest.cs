/*
 * Body of an OAuth client-credentials token request, whose snake_case keys match the standard
 * fields. GrantType defaults to "client_credentials", so callers set only the client id, secret
 * and scope.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    public class UspsTokenRequest
    {
        [JsonProperty("client_id")]
        [JsonPropertyName("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("client_secret")]
        [JsonPropertyName("client_secret")]
        public string ClientSecret { get; set; }

        [JsonProperty("grant_type")]
        [JsonPropertyName("grant_type")]
        public string GrantType { get; set; } = "client_credentials";

        [JsonProperty("scope")]
        [JsonPropertyName("scope")]
        public string Scope { get; set; }
    }
}
