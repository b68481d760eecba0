/*
 * Extends SareaInformation with a MsgSubCondInfo and an active flag for one Sarea.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class MsgSubSareaInformation : SareaInformation
	{
		#region > Fields <

		private MsgSubCondInfo msgSubCond;
		private bool isActive;

		#endregion > Fields <

		public MsgSubSareaInformation(int sareaId, string sareaName, MsgSubCondInfo msgSubCond, bool isActive)
			: base(sareaId, sareaName)
		{
			this.msgSubCond = msgSubCond;
			this.isActive = isActive;
		}

		#region > Properties <

		public MsgSubCondInfo MsgSubCond
		{
			get { return msgSubCond; }
			set { msgSubCond = value; }
		}

		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		/// <summary>
		/// Computed, not stored: false only when the entry is inactive and MsgSubCond is null. For
		/// example, isActive false with a condition set gives true.
		/// </summary>
		public bool IsUsed
		{
			get { return isActive || msgSubCond != null; }
		}

		#endregion > Properties <
	}
}
