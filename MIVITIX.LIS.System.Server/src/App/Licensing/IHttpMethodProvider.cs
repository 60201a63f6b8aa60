/*
 * Describes an object that reports which HTTP methods it supports.
 */
using System.Net.Http;
using System.Collections.Generic;

namespace App.Licensing
{
    internal interface IHttpMethodProvider
    {
        IEnumerable<HttpMethod> GetSupportedMethods();
    }
}
