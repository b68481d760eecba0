using System.Resources;
using System.Reflection;
using System.Globalization;
namespace QuaneRen.MP2003.SAManager.Domain {
	class DomainResourceManager {
		private static CultureInfo _cultureInfo;
		private static ResourceManager _resourceManager;
		public static void SetCultureInfo(CultureInfo cultureInfo) {
			_cultureInfo = cultureInfo;
			_resourceManager = new ResourceManager("QuaneRen.MP2003.SAManager.Domain.Domain", Assembly.GetExecutingAssembly());
		}
		public static string GetString(int key) {
			return _resourceManager.GetString(key.ToString(), _cultureInfo);
		}
	}
}
