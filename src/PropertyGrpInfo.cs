/*
 * Struct for one PropertyGrp lookup result. As a value type its default has RecordWasFound false,
 * so a fresh instance already means not found, and the other fields mean something only when that
 * flag is true. Copies are independent.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct PropertyGrpInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int propertyGrpId;
		private string propertyGrpName;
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

		public int PropertyGrpId
		{
			get { return propertyGrpId; }
			set { propertyGrpId = value; }
		}

		public string PropertyGrpName
		{
			get { return propertyGrpName; }
			set { propertyGrpName = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
