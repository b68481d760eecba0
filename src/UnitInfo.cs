/*
 * Struct for one Unit lookup result: id, name, full name and deleted flag. RecordWasFound defaults
 * to false, so an instance nobody filled reads as not found. Each copy is independent.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct UnitInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int unitId;
		private string unitName;
		private string unitFullName;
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

		public int UnitId
		{
			get { return unitId; }
			set { unitId = value; }
		}

		public string UnitName
		{
			get { return unitName; }
			set { unitName = value; }
		}

		public string UnitFullName
		{
			get { return unitFullName; }
			set { unitFullName = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
