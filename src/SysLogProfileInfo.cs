/*
 * Struct for one SysLog profile lookup result: id, name, type, its events and the deleted flag.
 * RecordWasFound defaults to false, and the events list to null. The list is a reference, so
 * copies of this struct share one list and its SysLogEventInfo objects, while assigning a new list
 * to a copy does not reach the original.
 */
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct SysLogProfileInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int sysLogProfileId;
		private string sysLogProfileName;
		private SysLogProfileType sysLogProfileType;
		private List<SysLogEventInfo> sysLogEvents;
		private bool delflag;

		#endregion > Fields <

		#region > Properties <

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool RecordWasFound
		{
			get { return recordWasFound; }
			set { recordWasFound = value; }
		}

		public int SysLogProfileId
		{
			get { return sysLogProfileId; }
			set { sysLogProfileId = value; }
		}

		public string SysLogProfileName
		{
			get { return sysLogProfileName; }
			set { sysLogProfileName = value; }
		}

		public SysLogProfileType SysLogProfileType
		{
			get { return sysLogProfileType; }
			set { sysLogProfileType = value; }
		}

		public List<SysLogEventInfo> SysLogEvents
		{
			get { return sysLogEvents; }
			set { sysLogEvents = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
