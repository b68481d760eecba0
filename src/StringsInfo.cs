/*
 * Struct for one Strings lookup result: id, name, a string value that may be null, and the deleted
 * flag. The value is kept as object and can be cleared by SetStringValueNull. RecordWasFound
 * defaults to false, so an unfilled instance means not found.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct StringsInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int stringId;
		private string stringName;
		private object stringValue;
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

		public int StringId
		{
			get { return stringId; }
			set { stringId = value; }
		}

		public string StringName
		{
			get { return stringName; }
			set { stringName = value; }
		}

		public string StringValue
		{
			get
			{
				try
				{
					// Only strings are ever assigned through the setter, so the cast back to
					// string holds.
					return ((string)(this.stringValue));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.stringValue = value;
			}
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		public void SetStringValueNull()
		{
			// On a struct this clears only the copy it is called on.
			this.stringValue = null;
		}

		#endregion > Properties <
	}
}
