/*
 * Mutable record of one MsgSubParam: an id, a ParentId, condition and text strings, an int
 * SubsystemInput and an active flag.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class MsgSubParam
	{
		#region > Fields <

		private int id;
		/// <summary>
		/// A plain int, so every parameter carries a parent id, which is 0 until set.
		/// </summary>
		private int parentId;
		private string condition;
		private string text;
		/// <summary>
		/// Kept as a raw int with no range check, so any value is accepted.
		/// </summary>
		private int subsystemInput;
		private bool isActive;

		#endregion > Fields <

		#region > Properties <

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public int ParentId
		{
			get { return parentId; }
			set { parentId = value; }
		}

		public string Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public int SubsystemInput
		{
			get { return subsystemInput; }
			set { subsystemInput = value; }
		}

		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		#endregion > Properties <
	}
}
