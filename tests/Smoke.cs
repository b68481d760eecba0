using Xunit;

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class Smoke
	{
		[Fact]
		public void Runs()
		{
			Assert.True(true);
		}
	}
}
