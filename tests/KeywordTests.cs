/*
 * Tests RemoteApiClient.TryFetchItems. One set of cases returns related keywords with the markup
 * removed. Another routes every request through a local TCP listener that answers with a body that
 * is not JSON, and expects false with a stack trace.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using KeywordCombi.Support;
using Xunit;

namespace KeywordCombi.Tests
{
    /// <summary>
    /// RemoteApiClient against the stand-in keyword service, with the test's own StringTable.txt.
    /// </summary>
    public class KeywordTests
    {
        /// <summary>
        /// A keyword with no matches still returns true, with an empty list.
        /// </summary>
        [Theory]
        [InlineData("한글", new[] { "한글", "한글 자판", "한글 맞춤법" })]
        [InlineData("keyword", new[] { "keyword", "keyword planner", "keyword research" })]
        [InlineData("nothing", new string[0])]
        public void RelatedKeywordsAreListedWithoutMarkup(string keyword, string[] expected)
        {
            List<string> items = new List<string>();
            string strMsg = "";
            // The keyword is escaped the same way Form1 escapes it before the call.
            Assert.True(new RemoteApiClient().TryFetchItems(Uri.EscapeDataString(keyword), ref items, ref strMsg));
            Assert.Equal(expected, items);
        }

        [Fact]
        public void UnreadableReplyGivesFalseWithTheStackTrace()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint below.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    // The request is read before the reply is written, and only one connection is
                    // served.
                    stream.Read(new byte[4096], 0, 4096);
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 8\r\nConnection: close\r\n\r\nnot json");
                    stream.Write(reply, 0, reply.Length);
                }
            });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Setting the default proxy sends the client's request to the listener whatever host
            // it names. This global swap is safe only because test parallelization is disabled for
            // the assembly.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                List<string> items = new List<string>();
                string strMsg = "";
                // A 200 reply with an unreadable body gives false. strMsg carries the stack trace,
                // which names the failing method.
                Assert.False(new RemoteApiClient().TryFetchItems("keyword", ref items, ref strMsg));
                Assert.Contains("RemoteApiClient.TryFetchItems", strMsg);
            }
            finally
            {
                // The proxy is restored in finally so that later tests reach the real route even
                // if an assert fails.
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }
    }
}
