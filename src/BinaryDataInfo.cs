/*
 * Carries one binary record: whether it was found, its id, name, byte content and delete flag.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// A struct, so assigning or returning it copies the fields; setting a property on a copy
	/// leaves the original as it was.
	/// </summary>
	public struct BinaryDataInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int binaryDataId;
		private string binaryDataName;
		/// <summary>
		/// Held as object so the value can be cleared through SetBinaryDataValueNull.
		/// </summary>
		private object binaryDataValue;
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

		public int BinaryDataId
		{
			get { return binaryDataId; }
			set { binaryDataId = value; }
		}

		public string BinaryDataName
		{
			get { return binaryDataName; }
			set { binaryDataName = value; }
		}

		public byte[] BinaryDataValue
		{
			get
			{
				try
				{
					return ((byte[])(this.binaryDataValue));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.binaryDataValue = value;
			}
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		public void SetBinaryDataValueNull()
		{
			this.binaryDataValue = null;
		}

		#endregion > Properties <
	}
}
