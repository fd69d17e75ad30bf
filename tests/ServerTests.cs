using System.Net;
using Interface_Calderen = Comm.Interface.Interface_Calderen;
using KeywordCombi.Interface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KeywordCombi.Tests
{
    public class ServerTests
    {
        Interface_Calderen m_cInterface = new Interface_Calderen();

        [Fact]
        public void SignInGivesAnAuthKeyAndSignOutTakesItBack()
        {
            UserData user = new UserData();
            string strMsg = "";
            Assert.Equal(0, m_cInterface.Login("user", "pw", 1, ref user, ref strMsg));
            Assert.NotEqual("", user.strAuthKey);
            Assert.Equal(0, m_cInterface.Logout(user.strAuthKey, "user", 1));
            Assert.NotEqual(0, m_cInterface.Logout(user.strAuthKey, "user", 1));
        }
    }
}
