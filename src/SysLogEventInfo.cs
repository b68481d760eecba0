/*
 * One SysLog event entry: its code and description are fixed at construction, and only the bool
 * Value can change later. As a class, it is shared by reference, so every holder sees the same
 * Value.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class SysLogEventInfo
	{
		#region > Fields <

		private readonly int code;
		private readonly string description;
		private bool value;

		#endregion > Fields <

		public SysLogEventInfo(int code, string description, bool value)
		{
			this.code = code;
			this.description = description;
			this.value = value;
		}

		#region > Properties <

		public int Code
		{
			get { return code; }
		}

		public string Description
		{
			get { return description; }
		}

		public bool Value
		{
			get { return value; }
			set { this.value = value; }
		}

		#endregion > Properties <
	}
}
