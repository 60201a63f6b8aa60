#pragma warning disable
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using Newtonsoft.Json;
namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    [Headers("Accept: application/json","Content-Type: application/json")]
    public partial interface IUspsOAuthApi
    {
        /// <param name="request">The request.</param>
        [Headers("Content-Type: application/json")]
        [Post("/oauth2/v3/token")]
        System.Threading.Tasks.Task<MIVITIX.Core.BusinessLogic.Utils.AddressChecker.UspsTokenResponse> GetToken(MIVITIX.Core.BusinessLogic.Utils.AddressChecker.UspsTokenRequest request);
    }
}
#pragma warning restore
