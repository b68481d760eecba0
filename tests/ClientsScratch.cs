using System;
using Xunit;
namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	public class AAClientsScratch
	{
		[Fact]
		public void ChildFailsToConnect()
		{
			Assert.Equal("x", Assert.ThrowsAny<Exception>(() => Run()).Message);
		}
		static void Run()
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			AppDomain program = AppDomain.CreateDomain("clients-scratch", null, setup);
			try { program.DoCallBack(Go); }
			finally { AppDomain.Unload(program); }
		}
		static void Go() { DomainsManager m = DomainsManager.GetInstance(); m.Connect(); }
	}
}
