/*
 * Value type carrying one Numbers record: whether the record was found, its id, its name, a
 * decimal value and a Delflag.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Being a struct, it is copied on every assignment. default(NumbersInfo) has RecordWasFound
	/// false, NumberName null and the numbers 0.
	/// </summary>
	public struct NumbersInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int numberId;
		private string numberName;
		private decimal numberValue;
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

		public int NumberId
		{
			get { return numberId; }
			set { numberId = value; }
		}

		public string NumberName
		{
			get { return numberName; }
			set { numberName = value; }
		}

		public decimal NumberValue
		{
			get { return numberValue; }
			set { numberValue = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
