using System;
using System.Linq;
using MIVITIX.LIS.Network.Http.Headers;
using MIVITIX.LIS.Network.Http.Headers.Request;
using MIVITIX.LIS.Network.Http.Headers.Response;
using Xunit;

namespace MIVITIX.LIS.Network.Http.Headers.Tests
{
    public class HttpHeaderCollectionTests
    {
        [Fact]
        public void RequestCarriesThePublicKeyUnderItsHeaderName()
        {
            var headers = HttpRequestHeaderCollection.GetEmpty();

            headers.SetPublicKey("a2V5");

            // The name is split at each capital of the enum member; Regex.Split also yields an empty piece before
            // the first capital, so the name starts with a hyphen.
            var header = Assert.Single(headers);
            Assert.Equal("-X-Request-Publickey", header.Name);
            Assert.Equal("a2V5", headers[header.Name]);
        }

        [Fact]
        public void ResponseReadsBackKeyAndEncoding()
        {
            var headers = new HttpResponseHeaderCollection(new HttpHeader[0]);
            headers.SetResponseKey("k");
            headers.SetResponseEncodingName("utf-8");

            Assert.Equal("k", headers.GetResponseKey());
            Assert.Equal("utf-8", headers.GetResponseEncodingName());
            Assert.Null(HttpResponseHeaderCollection.Empty.GetResponseKey());
        }

        [Fact]
        public void AHeaderIsAddedOnceAndCanBeDeleted()
        {
            var headers = new HttpRequestHeaderCollection();
            headers.Add("Accept", "json");

            Assert.Throws<Exception>(() => headers.Add("Accept", "xml"));

            headers.Delete("Accept");
            Assert.Null(headers["Accept"]);
            Assert.Empty(headers.ToList());
        }
    }
}
