/*
 * Mutable model of a MsgSub condition: an id, a name, a Guid SubsystemType and a list of
 * MsgSubParam conditionals.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class MsgSubCond
	{
		#region > Fields <

		private int id;
		private string name;
		private Guid subsystemType;
		/// <summary>
		/// Null until assigned. Each MsgSubParam has a ParentId, but nothing here ties that
		/// ParentId to this Id.
		/// </summary>
		private List<MsgSubParam> conditionals;

		#endregion > Fields <

		#region > Properties <

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public Guid SubsystemType
		{
			get { return subsystemType; }
			set { subsystemType = value; }
		}

		public List<MsgSubParam> Conditionals
		{
			get { return conditionals; }
			set { conditionals = value; }
		}

		#endregion > Properties <
	}
}
