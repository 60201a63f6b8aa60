/*
 * Client for the remote licensing service that fetches profiles, licenses, and account, profile
 * and license status for one account. Each query builds query parameters and goes through
 * ExceutePostApiRequest. That method creates a fresh RSA key pair and sends its public half in a
 * header. It then RSA-decrypts the symmetric key from the reply, Rijndael-decrypts the body and
 * reads it as JSON. An unsuccessful status code yields null or default, which each caller turns
 * into its own fallback, while a successful reply missing its key or encoding header throws.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using Newtonsoft.Json;

using MIVITIX.LIS.Cryptography.Encryption.Asymmetric;
using MIVITIX.LIS.Cryptography.Encryption.Symmetric;
using MIVITIX.LIS.Cryptography.Providers;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Network.Http;
using MIVITIX.LIS.Network.Http.Headers.Request;
using MIVITIX.LIS.Network.Http.Query;
using MIVITIX.LIS.System.Core.Enums.Account;
using MIVITIX.LIS.System.Core.Enums.Licenses;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Licenses;
using MIVITIX.LIS.System.Core.Profiles;

using HttpClient = MIVITIX.LIS.Network.Http.HttpClient;

namespace App.Licensing
{
    internal class LicenseServiceClient
    {
        private const string LICENSE_ID = "LicenseId";
        private const string PROFILE_ID = "ProfileId";
        private const string ACCOUNT_PROVIDER_ID = "AccountProviderId";
        private const string SIGNATURE = "Signature";
        private const string VERSION = "Version";
        /// <summary>
        /// Passed to the HttpClient constructor with the base URL; nothing else in this class reads
        /// them.
        /// </summary>
        private const string CLIENT_DOMAIN = "licensing-auth.example";
        private const string CLIENT_ID = "<CLIENT_ID>";
        private const string CLIENT_KEY = "<CLIENT_SECRET>";

        private readonly HttpClient _httpClient;
        /// <summary>
        /// Reused on every request to create a new key pair; no key pair is kept between calls.
        /// </summary>
        private readonly RSAProviderService _rsaProviderService;

        /* Constructors */

        public LicenseServiceClient (string baseUrl)
        {
            // Only a null base URL is rejected here; an empty or malformed one is handed to
            // HttpClient as is.
            if (baseUrl == null)
            {
                throw new ArgumentNullException(nameof(baseUrl));
            }

            _httpClient = new HttpClient(baseUrl, 
                                            CLIENT_DOMAIN, 
                                            CLIENT_ID, 
                                            CLIENT_KEY)
                                                        {
                                                            RemoteCertificateValidationCallback
                                                                = (object sender,
                                                                   X509Certificate certificate,
                                                                   X509Chain chain,
                                                                   SslPolicyErrors errors) =>
                                                                {
                                                                    // The server certificate is accepted only when the
                                                                    // platform reports no policy errors, so a name
                                                                    // mismatch or untrusted chain fails the TLS
                                                                    // handshake.
                                                                    return errors == SslPolicyErrors.None;
                                                                }
                                                        };

            _rsaProviderService = new RSAProviderService();
        }

        /// <summary>
        /// A failed request passes null into the wrapper, so HasResult is false.
        /// </summary>
        internal ApiResponse<IEnumerable<Profile>> GetProfiles(Guid accountId)
        {
            QueryParameterCollection queryParameters = new QueryParameterCollection();
            queryParameters.Add(ACCOUNT_PROVIDER_ID, accountId);

            return new ApiResponse<IEnumerable<Profile>>(
                ExceutePostApiRequest<Profile[]>(HttpMethod.Get, ApiRoutes.DefaultRoute, queryParameters));
        }

        /// <summary>
        /// Same pattern as GetProfiles, deserializing a License array from the license route.
        /// </summary>
        internal ApiResponse<IEnumerable<License>> GetLicenses(Guid accountId)
        {
            QueryParameterCollection queryParameters = new QueryParameterCollection();
            queryParameters.Add(ACCOUNT_PROVIDER_ID, accountId);

            return new ApiResponse<IEnumerable<License>>(
                ExceutePostApiRequest<License[]>(HttpMethod.Get, ApiRoutes.LicenseRoute, queryParameters));
        }

        internal ApiResponse<AccountStatus> GetAccountStatus(Guid accountId)
        {
            QueryParameterCollection queryParameters = new QueryParameterCollection();
            queryParameters.Add(ACCOUNT_PROVIDER_ID, accountId);

            var accountDetails = ExceutePostApiRequest<AccountStatusResponse>(HttpMethod.Get,
                                                              ApiRoutes.ProfileRoute,
                                                              queryParameters);
            // A failed request leaves accountDetails null, so the status falls back to
            // AccountStatus.Unknown and the caller cannot tell a failure from a reported Unknown
            // status.
            return new ApiResponse<AccountStatus>(accountDetails?.Status ?? AccountStatus.Unknown );
        }

        internal ProfileResponse GetProfileStatus(Guid accountId, Guid profileId, byte[] message)
        {
            QueryParameterCollection queryParameters = new QueryParameterCollection();
            queryParameters.Add(ACCOUNT_PROVIDER_ID, accountId);
            queryParameters.Add(PROFILE_ID, profileId);
            // The signed message goes out Base64-encoded, e.g. bytes 1, 2, 3 become "AQID"; a null
            // message throws ArgumentNullException here before any request is sent.
            queryParameters.Add(SIGNATURE, Convert.ToBase64String(message));

            // A failed request is reported as a disabled profile rather than as null.
            return ExceutePostApiRequest<ProfileResponse>(HttpMethod.Get,
                                                              ApiRoutes.AccountRoute,
                                                              queryParameters) ?? new ProfileResponse(ProfileStatus.Disabled);
        }

        internal LicenseResponse GetLicenseStatus(Guid accountId, Guid licenseId, byte[] message)
        {
            QueryParameterCollection queryParameters = new QueryParameterCollection();
            queryParameters.Add(ACCOUNT_PROVIDER_ID, accountId);
            queryParameters.Add(LICENSE_ID, licenseId);
            queryParameters.Add(SIGNATURE, Convert.ToBase64String(message));

            var licenseStatusRowData = ExceutePostApiRequest<LicenseResponse>(HttpMethod.Get,
                                                              ApiRoutes.LicenseStatusRoute,
                                                              queryParameters);

            // A failed request is reported as a blocked license with no version, while Date keeps
            // the DateTime default.
            if (licenseStatusRowData == null)
            {
                licenseStatusRowData = new LicenseResponse();

                licenseStatusRowData.Status = LicenseStatus.Blocked;
                licenseStatusRowData.Version = null;
            }

            return licenseStatusRowData;
        }

        /* Private methods */

        private T ExceutePostApiRequest<T>(HttpMethod httpMethod,
                                                HttpResourceRoute httpRoute,
                                                QueryParameterCollection queryParameters = null,
                                                object content = null,
                                                HttpRequestHeaderCollection httpHeaders = null)
        {
            // The key pair must exist before sending, since the server encrypts its reply key with
            // the public half; because it is created per call, only this call can decrypt the
            // reply.
            var xmlKeyData = _rsaProviderService.CreateXmlKey(2048);

            httpHeaders = httpHeaders ?? HttpRequestHeaderCollection.GetEmpty();

            // The public XML key is UTF-8 encoded and then Base64 encoded to fit in a header.
            var b64PublicXml = Convert.ToBase64String(Encoding.UTF8.GetBytes(xmlKeyData.PublicXmlKey));
            httpHeaders.SetPublicKey(b64PublicXml);

            // send request
            HttpResponse<ResponseBody> httpResponse = _httpClient.Execute<ResponseBody>(httpMethod,
                                                                                   httpRoute,
                                                                                   queryParameters,
                                                                                   httpHeaders,
                                                                                   content);

            // Non-success codes are logged and mapped to default(T), which is null for the array
            // and class types the callers use; the callers rely on that null to choose their
            // fallbacks.
            if (!httpResponse.IsSuccessful)
            {
                /* record here error */
                LISLogger.WriteErrorLog(string.Format("Request failed with StatusCode:{0}", httpResponse.StatusCode));
                return default(T);
            }

            // encrypted symmetric key from response
            string httpResponseKeyEncoded = httpResponse.Headers.GetResponseKey();

            // Unlike a failed status, a success without the encrypted key header is treated as an
            // error and throws.
            if (httpResponseKeyEncoded == null)
            {
                throw new InvalidOperationException();
            }

            // get from response
            string httpResponseEncodingName = httpResponse.Headers.GetResponseEncodingName();
            if (httpResponseEncodingName == null)
            {
                throw new InvalidOperationException();
            }

            // Encoding.GetEncoding throws ArgumentException for an unknown name; this one encoding
            // turns both the decrypted key bytes and the decrypted body bytes into strings.
            Encoding responseEncoding = Encoding.GetEncoding(httpResponseEncodingName);

            // decrypt rijndael key
            byte[] dKey = new RSACryptoService(xmlKeyData.PrivateXmlKey)
                                            .Decrypt(Convert.FromBase64String(httpResponseKeyEncoded));

            // decrypt respose content
            byte[] dContent = new RijndaelCryptoService(responseEncoding.GetString(dKey))
                                            .Decrypt(Convert.FromBase64String(httpResponse.Result.Content));

            // Malformed JSON throws rather than returning null, while a JSON null body gives null,
            // which callers treat like a failed request.
            return JsonConvert.DeserializeObject<T>(responseEncoding.GetString(dContent));
        }
    }
}
