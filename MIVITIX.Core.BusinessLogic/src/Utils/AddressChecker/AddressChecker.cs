/*
 * Validates a postal address against the USPS addresses API and returns the standardized form.
 * ZipCodeLookUpAndValidateAddress checks and normalizes the input, gets a bearer token through
 * GetAccessToken, calls the Refit client, then maps the reply into an Address. The OAuth token and
 * its expiry are static, so every AddressChecker instance shares one cached token; a semaphore
 * guards fetching it. A 401 drops the cached token, and a 429 or 503 waits and retries, for at
 * most three attempts. A 404 gives an AddressNotFound, and other failures give null.
 */
using Newtonsoft.Json;
using Refit;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    public partial interface IAddressValidatorApi
    {
        /// <summary>
        /// Refit builds a GET whose query string uses the aliased names. The bearer token is passed
        /// on each call in the Authorization header.
        /// </summary>
        [Get("/addresses/v3/address")]
        Task<AddressValidationResponse> ValidateAddress(
            [Header("Authorization")] string authorization,
            [AliasAs("streetAddress")] string streetAddress = null,
            [AliasAs("state")] string state = null,
            [AliasAs("city")] string city = null,
            [AliasAs("secondaryAddress")] string secondaryAddress = null,
            [AliasAs("ZIPCode")] string zipCode = null,
            [AliasAs("ZIPPlus4")] string zipPlus4 = null,
            [AliasAs("urbanization")] string urbanization = null,
            [AliasAs("firm")] string firm = null);
    }

    public interface IUspsOAuthApi
    {
        /// <summary>
        /// Posts the token request as the body, serialized with the settings given to
        /// RestService.For; here that is the Newtonsoft serializer.
        /// </summary>
        [Post("/oauth2/v3/token")]
        Task<UspsTokenResponse> GetToken([Body] UspsTokenRequest request);
    }

    public class AddressChecker
    {
        private const string USPS_CLIENT_ID = "YOUR_USPS_CLIENT_ID";
        private const string USPS_CLIENT_SECRET = "YOUR_USPS_CLIENT_SECRET";
        private const string USPS_OAUTH_BASE_URL = "https://apis.usps.com";
        private const string USPS_ADDRESSES_BASE_URL = "https://apis.usps.com";
        private const string USPS_OAUTH_SCOPE = "addresses";
        /// <summary>
        /// Subtracted from the expiry in TokenIsValid, so a cached token is renewed two minutes
        /// before it lapses.
        /// </summary>
        private static readonly TimeSpan TokenRefreshSkew = TimeSpan.FromMinutes(2);
        /// <summary>
        /// Single-permit lock that lets one caller at a time fetch a token. It is static, so it
        /// spans all instances.
        /// </summary>
        private static readonly SemaphoreSlim TokenLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Both Refit clients serialize with Newtonsoft, so the JsonProperty attributes decide the
        /// wire names.
        /// </summary>
        private static readonly RefitSettings UspsRefitSettings = new RefitSettings
        {
            ContentSerializer = new NewtonsoftJsonContentSerializer()
        };

        /// <summary>
        /// Shared token cache. A null token or a MinValue expiry makes TokenIsValid fail until a
        /// token is fetched.
        /// </summary>
        private static string _accessToken;
        private static DateTimeOffset _accessTokenExpiresAtUtc = DateTimeOffset.MinValue;

        /// <summary>
        /// Returns the standardized address, or an AddressNotFound on a 404. It returns null for
        /// invalid input, a 400, any other failure, or three attempts that end in 401, 429 or 503.
        /// </summary>
        public async Task<Address> ZipCodeLookUpAndValidateAddress(Address address)
        {
            if (!ValidateAddressForZipCodeLookupRequest(address))
            {
                return null;
            }

            // Only 401, 429 and 503 fall through to the next pass; every other outcome returns
            // from inside the loop.
            for (var attempt = 0; attempt < 3; attempt++)
            {
                // Attempts after the first bypass the cached token and fetch a new one, whatever
                // error caused the retry.
                var forceRefresh = attempt > 0;
                // A non-blank Address2 is used as the street line and Address1 as the secondary
                // unit. For example, Address1 "Apt 4" with Address2 "12 Main St" sends street "12
                // Main St" and secondary "Apt 4".
                var streetAddress = GetStreetAddress(address);
                var state = NormalizeText(address.State);
                var city = NormalizeText(address.City);
                var secondaryAddress = GetSecondaryAddress(address);
                // ZIPs that do not reduce to exactly five or four digits are sent as null.
                var zip5 = NormalizeZip5(address.Zip5);
                var zip4 = NormalizeZip4(address.Zip4);
                var delayBeforeRetry = false;

                try
                {
                    var token = await GetAccessToken(forceRefresh);
                    // The filters below also catch ApiExceptions from the token request inside
                    // GetAccessToken. A 401 from the OAuth endpoint therefore also clears the
                    // cache and retries.
                    var response = await Refit.RestService.For<IAddressValidatorApi>(
                            USPS_ADDRESSES_BASE_URL,
                            UspsRefitSettings)
                        .ValidateAddress("Bearer " + token, streetAddress, state, city, secondaryAddress, zip5, zip4);

                    return MapToAddress(response);
                }
                catch (ApiException apiEx) when (apiEx.StatusCode == HttpStatusCode.NotFound)
                {
                    // A distinct subtype, so callers can tell "no such address" apart from the
                    // null used for errors.
                    return new AddressNotFound();
                }
                catch (ApiException apiEx) when (apiEx.StatusCode == HttpStatusCode.BadRequest)
                {
                    // Logs the sent values with the response body to show which input was
                    // rejected. A 400 is not retried.
                    Trace.TraceWarning(
                        "USPS address validation returned 400. streetAddress='{0}', secondaryAddress='{1}', city='{2}', state='{3}', zip5='{4}', zip4='{5}'. Response: {6}",
                        streetAddress ?? string.Empty,
                        secondaryAddress ?? string.Empty,
                        city ?? string.Empty,
                        state ?? string.Empty,
                        zip5 ?? string.Empty,
                        zip4 ?? string.Empty,
                        apiEx.Content ?? string.Empty);

                    return null;
                }
                catch (ApiException apiEx) when (apiEx.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // No delay here: the next attempt fetches a fresh token at once.
                    InvalidateToken();
                }
                catch (ApiException apiEx) when (ShouldRetry(apiEx.StatusCode))
                {
                    delayBeforeRetry = true;
                }
                catch
                {
                    // Any other exception ends the lookup with null, including an unretried
                    // status, a network error or the empty-token InvalidOperationException.
                    return null;
                }

                if (delayBeforeRetry)
                {
                    // Backs off 1 s after the first attempt, 2 s after the second and 3 s after
                    // the third. The loop then ends and the method returns null.
                    await Task.Delay(TimeSpan.FromSeconds(attempt + 1));
                }
            }

            return null;
        }

        /// <summary>
        /// Requires a street line in Address1 or Address2, a city or a ZIP5, and a state.
        /// IsNullOrEmpty lets whitespace-only values pass; the normalizers later turn them into
        /// null.
        /// </summary>
        private bool ValidateAddressForZipCodeLookupRequest(Address address)
        {
            return address != null
                   && (!string.IsNullOrEmpty(address.Address1) || !string.IsNullOrEmpty(address.Address2))
                   && (!string.IsNullOrEmpty(address.City) || !string.IsNullOrEmpty(address.Zip5))
                   && !string.IsNullOrEmpty(address.State);
        }

        private static string NormalizeText(string value)
        {
            return !string.IsNullOrWhiteSpace(value) ? value.Trim() : null;
        }

        private static string NormalizeDigits(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            // Keeps digits only, so "02134-1234" becomes "021341234", which NormalizeZip5 rejects
            // because it has nine digits.
            var digitsOnly = new string(value.Where(char.IsDigit).ToArray());

            return !string.IsNullOrWhiteSpace(digitsOnly) ? digitsOnly : null;
        }

        private static string NormalizeZip5(string zip5)
        {
            var digits = NormalizeDigits(zip5);
            return digits?.Length == 5 ? digits : null;
        }

        private static string NormalizeZip4(string zip4)
        {
            var digits = NormalizeDigits(zip4);
            return digits?.Length == 4 ? digits : null;
        }

        private static bool ShouldRetry(HttpStatusCode? statusCode)
        {
            // Only 429 and 503 count as transient here.
            return statusCode == (HttpStatusCode)429 || statusCode == HttpStatusCode.ServiceUnavailable;
        }

        private static string GetStreetAddress(Address address)
        {
            return string.IsNullOrWhiteSpace(address.Address2)
                ? NormalizeText(address.Address1)
                : NormalizeText(address.Address2);
        }

        /// <summary>
        /// Null whenever Address2 is blank, because Address1 has then already been used as the
        /// street line.
        /// </summary>
        private static string GetSecondaryAddress(Address address)
        {
            return string.IsNullOrWhiteSpace(address.Address2)
                ? null
                : NormalizeText(address.Address1);
        }

        private static Address MapToAddress(AddressValidationResponse response)
        {
            if (response?.Address == null)
            {
                return null;
            }

            // Prefers the abbreviated street line. Otherwise it joins street and secondary with a
            // space, which leaves a trailing space when the secondary part is null.
            var streetAddress = !string.IsNullOrWhiteSpace(response.Address.StreetAddressAbbreviation)
                ? response.Address.StreetAddressAbbreviation
                : response.Address.StreetAddress + " " + response.Address.SecondaryAddress;

            // The standardized street goes into Address2 and Address1 stays null, matching
            // GetStreetAddress, which reads Address2 first.
            return new Address
            {
                Address2 = streetAddress,
                City = response.Address.City,
                State = response.Address.State,
                Zip5 = response.Address.ZIPCode,
                Zip4 = response.Address.ZIPPlus4
            };
        }

        private static async Task<string> GetAccessToken(bool forceRefresh)
        {
            // The check outside the lock serves cached calls cheaply. A forced refresh skips both
            // checks, so concurrent forced callers each fetch in turn.
            if (!forceRefresh && TokenIsValid())
            {
                return _accessToken;
            }

            await TokenLock.WaitAsync();

            try
            {
                // Repeated under the lock so callers that queued behind a fetch reuse its token
                // instead of fetching again.
                if (!forceRefresh && TokenIsValid())
                {
                    return _accessToken;
                }

                var oauthApi = Refit.RestService.For<IUspsOAuthApi>(USPS_OAUTH_BASE_URL, UspsRefitSettings);

                var tokenResponse = await oauthApi.GetToken(new UspsTokenRequest
                {
                    ClientId = USPS_CLIENT_ID,
                    ClientSecret = USPS_CLIENT_SECRET,
                    Scope = USPS_OAUTH_SCOPE
                });

                // An empty reply becomes an exception, so a blank token is never cached.
                if (tokenResponse == null || string.IsNullOrWhiteSpace(tokenResponse.AccessToken))
                {
                    throw new InvalidOperationException("USPS OAuth token response is empty.");
                }

                _accessToken = tokenResponse.AccessToken;

                // IssuedAt is read as Unix milliseconds; when it is absent, the local clock is
                // used.
                var issuedAtUtc = tokenResponse.IssuedAt > 0
                    ? DateTimeOffset.FromUnixTimeMilliseconds(tokenResponse.IssuedAt)
                    : DateTimeOffset.UtcNow;

                // Falls back to 300 seconds. A 3600-second token issued now stays valid for 58
                // minutes because of the skew; the 300-second default stays valid for only 3
                // minutes.
                var expiresInSeconds = tokenResponse.ExpiresIn > 0 ? tokenResponse.ExpiresIn : 300;
                _accessTokenExpiresAtUtc = issuedAtUtc.AddSeconds(expiresInSeconds);

                return _accessToken;
            }
            finally
            {
                // Released in finally, so a failed fetch does not leave the lock held for every
                // later caller.
                TokenLock.Release();
            }
        }

        private static bool TokenIsValid()
        {
            return !string.IsNullOrWhiteSpace(_accessToken)
                   && DateTimeOffset.UtcNow < _accessTokenExpiresAtUtc.Subtract(TokenRefreshSkew);
        }

        private static void InvalidateToken()
        {
            _accessToken = null;
            // Clearing both fields makes the next GetAccessToken call fetch a new token.
            _accessTokenExpiresAtUtc = DateTimeOffset.MinValue;
        }
    }

    /// <summary>
    /// Address fields of the service reply. Each property carries both Newtonsoft and
    /// System.Text.Json names, so either serializer maps the camelCase and ZIP field names.
    /// </summary>
    public class USPS_AddressObject
    {
        [JsonProperty("streetAddress")]
        [System.Text.Json.Serialization.JsonPropertyName("streetAddress")]
        public string StreetAddress { get; set; }

        [JsonProperty("streetAddressAbbreviation")]
        [System.Text.Json.Serialization.JsonPropertyName("streetAddressAbbreviation")]
        public string StreetAddressAbbreviation { get; set; }

        [JsonProperty("secondaryAddress")]
        [System.Text.Json.Serialization.JsonPropertyName("secondaryAddress")]
        public string SecondaryAddress { get; set; }

        [JsonProperty("cityAbbreviation")]
        [System.Text.Json.Serialization.JsonPropertyName("cityAbbreviation")]
        public string CityAbbreviation { get; set; }

        [JsonProperty("city")]
        [System.Text.Json.Serialization.JsonPropertyName("city")]
        public string City { get; set; }

        [JsonProperty("state")]
        [System.Text.Json.Serialization.JsonPropertyName("state")]
        public string State { get; set; }

        [JsonProperty("ZIPCode")]
        [System.Text.Json.Serialization.JsonPropertyName("ZIPCode")]
        public string ZIPCode { get; set; }

        [JsonProperty("ZIPPlus4")]
        [System.Text.Json.Serialization.JsonPropertyName("ZIPPlus4")]
        public string ZIPPlus4 { get; set; }

        [JsonProperty("urbanization")]
        [System.Text.Json.Serialization.JsonPropertyName("urbanization")]
        public string Urbanization { get; set; }
    }
}
