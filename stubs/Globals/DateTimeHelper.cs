// Stand-in for QuaneRen.Globals.DateTimeHelper: dates kept as text in the database ("log date" format).
using System;
using System.Globalization;

namespace QuaneRen.Globals
{
	public static class DateTimeHelper
	{
		public const string DateFormat = "yyyyMMddHHmmss";

		public static string ToLogDate(DateTime value)
		{
			return value.ToString(DateFormat, CultureInfo.InvariantCulture);
		}

		public static DateTime LogToDate(string value)
		{
			return DateTime.ParseExact(value, DateFormat, CultureInfo.InvariantCulture);
		}
	}
}
