// Stand-in for QuaneRen.Globals.FileSettings: reads the calling program's App.config appSettings.
using System.Configuration;

namespace QuaneRen.Globals
{
	public static class FileSettings
	{
		public static string GetString(string key, string defaultValue)
		{
			string value = ConfigurationManager.AppSettings[key];
			return value ?? defaultValue;
		}
	}
}
