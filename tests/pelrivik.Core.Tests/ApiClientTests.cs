using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using pelrivik.XamUtils.ApiClient;
using pelrivik.XamUtils.Models;
using Xunit;

namespace pelrivik.Core.Tests
{
    public class ApiClientTests
    {
        [Fact]
        public async Task Get_joins_url_and_parameters_sends_token_and_headers_and_unpacks_gzip()
        {
            using var server = new Listener { Gzip = true, Reply = _ => (200, "[{\"Id\":7,\"Name\":\"Roles\"}]") };
            // The base ends in a slash and the path already carries a query. The parameters added
            // next must be joined with "&", as the URL assertion below expects.
            var request = new ApiParameters(server.Url + "/", "ReferenceList/dropdown?nameSpace=smartservice");
            // The space must reach the server as %20, not as "+".
            request.AddParameter("name", "Area of interest");
            request.AddParameter("id", 5);
            // The listener gzips whenever Gzip is set, whatever this header says, so the client
            // has to unpack the reply itself.
            request.AddHeader("Accept-Encoding", "gzip, deflate");
            request.AddHeader("UserId", "42");

            var response = await new ApiClient().GetResponse<List<ReferenceList>>(request, "tok");

            Assert.False(response.HasError);
            Assert.Equal("Roles", response.Result.Single().Name);
            var sent = server.Requests.Single();
            Assert.Equal("/ReferenceList/dropdown?nameSpace=smartservice&name=Area%20of%20interest&id=5", sent.Url);
            Assert.Equal("Bearer tok", sent.Headers["Authorization"]);
            Assert.Equal("42", sent.Headers["UserId"]);
        }

        [Fact]
        public async Task No_token_sends_no_authorization_and_a_bare_string_reply_is_read_as_text()
        {
            using var server = new Listener { Reply = _ => (200, "done") };

            // A null token must leave out the Authorization header entirely. The reply "done" is
            // not JSON, yet a string result reads it as plain text.
            var response = await new ApiClient().GetResponse<string>(new ApiParameters(server.Url, "api/x"), null);

            Assert.Equal("done", response.Result);
            Assert.Null(server.Requests.Single().Headers["Authorization"]);
        }

        [Fact]
        public async Task Body_and_form_posts_carry_their_content()
        {
            // One Reply serves both posts and tells them apart by path. "\"ok\"" is a JSON string,
            // so the body post should read it as ok.
            using var server = new Listener { Reply = r => (200, r.Url == "/token" ? "{\"access_token\":\"abc\"}" : "\"ok\"") };
            var client = new ApiClient();

            var json = await client.PostResponse<AppUpdate, string>(new ApiRequestBody<AppUpdate>(server.Url, "api/save", new AppUpdate { VersionNo = "2.1" }), "t", HttpMethod.Post);
            var form = new ApiRequestPlain(server.Url, "token");
            form.AddPlain("grant_type", "password");
            form.AddPlain("username", "ann@example.org");
            var token = await client.PostPlainResponse<Dictionary<string, string>>(form, null);

            Assert.Equal("ok", json.Result);
            Assert.Contains("\"VersionNo\":\"2.1\"", server.Requests[0].Body);
            // The form post is URL-encoded, so "@" goes out as %40.
            Assert.Equal("grant_type=password&username=ann%40example.org", server.Requests[1].Body);
            Assert.Equal("abc", token.Result["access_token"]);
        }

        [Fact]
        public async Task Error_status_unreachable_server_and_bad_json_come_back_as_errors()
        {
            using var server = new Listener { Reply = r => r.Url.Contains("bad") ? (200, "{not json") : (401, "Authorization has been denied") };
            var client = new ApiClient();

            var refused = await client.GetResponse<AppUpdate>(new ApiParameters(server.Url, "api/secret"), "old");
            var garbled = await client.GetResponse<AppUpdate>(new ApiParameters(server.Url, "api/bad"), "old");
            // FreePort hands back a port that nothing listens on any more, so the connection is
            // refused. With no HTTP reply, the status code comes back as 0.
            var unreachable = await client.GetResponse<AppUpdate>(new ApiParameters($"http://localhost:{Listener.FreePort()}", "api/x"), null);
            // A null base address must come back as an error result rather than an exception.
            var noAddress = await client.GetResponse<AppUpdate>(new ApiParameters(null, "api/x"), null);

            Assert.Equal(401, refused.Error.StatusCode);
            // The error message is the body of the reply, word for word.
            Assert.Equal("Authorization has been denied", refused.Error.Message);
            Assert.True(garbled.HasError);
            Assert.Equal(0, unreachable.Error.StatusCode);
            Assert.True(noAddress.HasError);
        }
    }
}
