// Stand-in for QuaneRen.Globals.Log, the maker's logger: writes each line through System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace QuaneRen.Globals
{
	public static class Log
	{
		public enum MessageType
		{
			Debug,
			DeepDebug,
			Trace,
			TRACE,
			TraceInfo,
			Traceinfo,
			Info,
			Information,
			Informational,
			Medium,
			Domain,
			Event,
			Method,
			MethodWasCalled,
			StartMethod,
			FuncStart,
			FunctionStart,
			Enter,
			MP2005Logic,
			Error
		}

		public const MessageType MessageType_Infom = MessageType.Info;

		public static void Write(string message, MessageType type, object sender)
		{
			Trace.WriteLine(FormatLine(message, sender), type.ToString());
		}

		public static void Write(Exception ex, object sender)
		{
			Trace.WriteLine(FormatLine(ex.ToString(), sender), MessageType.Error.ToString());
		}

		private static string FormatLine(string message, object sender)
		{
			return string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}",
				DateTime.Now,
				System.Threading.Thread.CurrentThread.ManagedThreadId,
				sender == null ? "-" : sender.GetType().Name,
				message);
		}
	}
}
