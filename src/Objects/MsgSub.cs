/*
 * Mutable model of a MsgSub keyed by a Guid. It holds an active flag, an optional condition id
 * with its MsgSubCondInfo, a list of conditionals and per-Sarea settings.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class MsgSub
	{
		#region > Fields <

		private Guid id;
		private bool isActive;
		/// <summary>
		/// MsgSubCondId and MsgSubCond are separate fields, and nothing here keeps the id equal to
		/// MsgSubCond.Id.
		/// </summary>
		private int? msgSubCondId;
		private MsgSubCondInfo msgSubCond;
		private List<MsgSubCondInfo> conditionals;
		/// <summary>
		/// Created once and exposed only by a getter, so callers can add and remove entries but
		/// cannot replace the list. Conditionals, by contrast, starts null.
		/// </summary>
		private readonly List<MsgSubSareaInformation> sareas = new List<MsgSubSareaInformation>();

		#endregion > Fields <

		#region > Properties <

		public Guid Id
		{
			get { return id; }
			set { id = value; }
		}

		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		public int? MsgSubCondId
		{
			get { return msgSubCondId; }
			set { msgSubCondId = value; }
		}

		public MsgSubCondInfo MsgSubCond
		{
			get { return msgSubCond; }
			set { msgSubCond = value; }
		}

		public List<MsgSubCondInfo> Conditionals
		{
			get { return conditionals; }
			set { conditionals = value; }
		}

		public List<MsgSubSareaInformation> Sareas
		{
			get { return sareas; }
		}

		#endregion > Properties <
	}
}
