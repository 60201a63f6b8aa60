#pragma warning disable
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using Newtonsoft.Json;
namespace MIVITIX.Core.BusinessLogic.Utils.AddressChecker
{
    [Headers("Accept: application/json")]
    public partial interface IAddressValidatorApi
    {
        /// <param name="authorization">The authorization.</param>
        /// <param name="streetAddress">The streetAddress.</param>
        /// <param name="state">The state.</param>
        /// <param name="city">The city.</param>
        /// <param name="secondaryAddress">The secondaryAddress.</param>
        /// <param name="zipCode">The zipCode.</param>
        /// <param name="zipPlus4">The zipPlus4.</param>
        /// <param name="firm">The firm.</param>
        /// <param name="urbanization">The urbanization.</param>
        [Headers("Content-Type: application/json")]
        [Get("/addresses/v3/address")]
        System.Threading.Tasks.Task<MIVITIX.Core.BusinessLogic.Utils.AddressChecker.AddressValidationResponse> ValidateAddress(string authorization, string streetAddress, string state, string city, string secondaryAddress, string zipCode, string zipPlus4, string firm, string urbanization);
    }
}
#pragma warning restore
