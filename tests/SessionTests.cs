using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class SessionTests
	{
		[Fact]
		public void GetInstanceConnectAndLoginOnAFreshDatabase()
		{
			DomainsManager manager = DataBase.LoggedIn();
			Assert.Same(manager, DomainsManager.GetInstance());
			Assert.Equal((ushort)DataBase.Version, DomainsManager.GetDataBaseInfo().BaseVersion.Hi);
			Assert.False(manager.Login("not the password"));
			Assert.True(manager.Login(DataBase.AdminPassword));
		}
	}
}
