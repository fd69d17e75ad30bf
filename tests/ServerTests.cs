/*
 * Tests the server calls of Interface_Calderen, WebAgent.GetPostData and the XmlManager reply
 * parsers. Each call returns 0 on success, the server's RESULT code on refusal, or -1 when the
 * server can't be reached or the reply is malformed; on refusal and malformed replies strMsg holds
 * the text to show. The assembly-level attribute turns off parallel runs, because some tests swap
 * the global default proxy.
 */
using System.Net;
using KeywordCombi.Interface;
using Xunit;
using Interface_Calderen = Comm.Interface.Interface_Calderen;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KeywordCombi.Tests
{
    /// <summary>
    /// The vendor's server calls, against the stand-in server (build.sh points http_proxy at it).
    /// </summary>
    public class ServerTests
    {
        /// <summary>
        /// xUnit creates a fresh instance for each test, so these objects are never shared between
        /// tests.
        /// </summary>
        Interface_Calderen m_cInterface = new Interface_Calderen();
        XmlManager m_cXmlMgr = new XmlManager();

        [Fact]
        public void SignInGivesAnAuthKeyAndSignOutEndsIt()
        {
            UserData user = new UserData();
            string strMsg = "";
            Assert.Equal(0, m_cInterface.Login("user", "pw", 1, ref user, ref strMsg));
            Assert.NotEqual("", user.strAuthKey);
            Assert.Equal(0, m_cInterface.Logout(user.strAuthKey, "user", 1));
            // A second sign-out with the same key is refused, which shows the first one ended the
            // session.
            Assert.NotEqual(0, m_cInterface.Logout(user.strAuthKey, "user", 1));
        }

        [Fact]
        public void EmptyIdIsRefusedWithTheServersMessage()
        {
            UserData user = new UserData();
            string strMsg = "";
            // The server's refusal code and message come back unchanged, and no auth key is set.
            Assert.Equal(101, m_cInterface.Login("", "pw", 1, ref user, ref strMsg));
            Assert.Equal("Enter your ID.", strMsg);
            Assert.Equal("", user.strAuthKey);
        }

        [Fact]
        public void KoreanPostDataIsSentWhole()
        {
            string strRevData = "", strErrMsg = "";
            // GetPostData returns true once the exchange completes and puts the raw XML reply into
            // strRevData.
            Assert.True(WebAgent.GetPostData(Comm.Interface.Base.strCalderen_Url + "/dataLoader/userLogin", "fields=한글", ref strRevData, ref strErrMsg));
            Assert.Contains("<RESULT>900</RESULT>", strRevData);
        }

        [Fact]
        public void UnreachableServerGivesMinusOne()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Pointing the proxy at port 9 on loopback makes the connection fail, so the failure
            // path runs without any server.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                UserData user = new UserData();
                string strMsg = "";
                Assert.Equal(-1, m_cInterface.Login("user", "pw", 1, ref user, ref strMsg));
                Assert.Contains("-3999", strMsg);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void LicenceCallsAreRefusedWithTheServersMessage()
        {
            UserData user = new UserData();
            string strMsg = "", strKey = "", strAuth = "", strCustomer = "";
            // The sign-in result is not checked here; only the auth key it yields is needed.
            m_cInterface.Login("user", "pw", 1, ref user, ref strMsg);

            // On refusal each licence call returns the server's code and leaves its other outputs
            // as they were.
            Assert.Equal(201, m_cInterface.GetValidation(user.strAuthKey, "user", 1, 1, ref strMsg));
            Assert.Equal("No licence is valid for this product.", strMsg);
            strMsg = "";
            Assert.Equal(201, m_cInterface.GetServiceInfo(user.strAuthKey, "user", 1, 1, ref user, ref strMsg));
            Assert.Equal("No licence is valid for this product.", strMsg);
            Assert.Equal("", user.strServiceEnddate);
            strMsg = "";
            Assert.Equal(201, m_cInterface.GetOpenAPIInfo(user.strAuthKey, 1, ref strMsg, ref strKey, ref strAuth, ref strCustomer));
            Assert.Equal("No licence is valid for this product.", strMsg);
            Assert.Equal("", strKey);
        }

        [Fact]
        public void ParsersReadASuccessfulReply()
        {
            string strMsg = "", strEnd = "", strKey = "", strAuth = "", strCustomer = "";
            int nTerm = 0;
            // Parser_ValidationInfo returns RESULT and fills the message and the term; the test
            // expects "OK" from a Base64 RES_MSG and from a plain one alike.
            Assert.Equal(0, m_cXmlMgr.Parser_ValidationInfo("<COMMAND><RESULT>0</RESULT><RES_MSG>T0s=</RES_MSG><SERVICE_TERM>30</SERVICE_TERM></COMMAND>", ref strMsg, ref nTerm));
            Assert.Equal("OK", strMsg);
            Assert.Equal(30, nTerm);
            // The end date and the three API values are returned decoded from Base64.
            Assert.Equal(0, m_cXmlMgr.Parser_ServiceInfo("<COMMAND><RESULT>0</RESULT><RES_MSG>OK</RES_MSG><SERVICE_ENDDATE>MjAyNy0wMS0zMQ==</SERVICE_ENDDATE></COMMAND>", ref strMsg, ref strEnd));
            Assert.Equal("OK", strMsg);
            Assert.Equal("2027-01-31", strEnd);
            Assert.Equal(0, m_cXmlMgr.Parser_OpenAPIKeyInfo("<COMMAND><RESULT>0</RESULT><RES_MSG>OK</RES_MSG><ACCESS_KEY>YQ==</ACCESS_KEY><ACCESS_AUTH_KEY>Yg==</ACCESS_AUTH_KEY><CUSTOMER_ID>Yw==</CUSTOMER_ID></COMMAND>", ref strMsg, ref strKey, ref strAuth, ref strCustomer));
            Assert.Equal(new[] { "a", "b", "c" }, new[] { strKey, strAuth, strCustomer });
        }

        [Fact]
        public void MalformedReplyGivesMinusOne()
        {
            string strMsg = "", strEnd = "", strKey = "", strAuth = "", strCustomer = "";
            int nTerm = 0;
            // A reply that lacks SERVICE_TERM is rejected, even though RESULT is 0.
            Assert.Equal(-1, m_cXmlMgr.Parser_ValidationInfo("<COMMAND><RESULT>0</RESULT><RES_MSG>OK</RES_MSG></COMMAND>", ref strMsg, ref nTerm));
            Assert.Equal("response data parameter error.", strMsg);
            strMsg = "";
            // Truncated XML, and a reply with no RESULT element, both give -1 with the same fixed
            // message.
            Assert.Equal(-1, m_cXmlMgr.Parser_ServiceInfo("<COMMAND><RESULT>", ref strMsg, ref strEnd));
            Assert.Equal("response data parameter error.", strMsg);
            strMsg = "";
            Assert.Equal(-1, m_cXmlMgr.Parser_OpenAPIKeyInfo("<COMMAND><RES_MSG>OK</RES_MSG></COMMAND>", ref strMsg, ref strKey, ref strAuth, ref strCustomer));
            Assert.Equal("response data parameter error.", strMsg);
        }
    }
}
