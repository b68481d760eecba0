// Stand-in for QuaneRen.Devices.Parameter: one setting of a device driver.
using System;

namespace QuaneRen.Devices
{
	public class Parameter : ICloneable
	{
		public enum ParametrType
		{
			String,
			Integer,
			Combo,
			Primitive,
			SpecialString
		}

		private readonly string key;
		private readonly ParametrType type;

		public Parameter(string key, ParametrType type)
		{
			this.key = key;
			this.type = type;
			StringValue = string.Empty;
		}

		public string Key
		{
			get { return key; }
		}

		public ParametrType Type
		{
			get { return type; }
		}

		public string StringValue { get; set; }

		public int IntValue { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
