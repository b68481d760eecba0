/*
 * Struct for one Tare lookup result with id, weight, deleted flag and a name that may be null. The
 * name is held as object so that SetTareNameNull can clear it. IsTareNameNull reports that state,
 * so callers can test before reading TareName. RecordWasFound defaults to false.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct TareInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int tareId;
		private object tareName;
		private int tareWeight;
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

		public int TareId
		{
			get { return tareId; }
			set { tareId = value; }
		}

		public string TareName
		{
			get
			{
				try
				{
					return ((string)(this.tareName));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.tareName = value;
			}
		}

		public int TareWeight
		{
			get { return tareWeight; }
			set { tareWeight = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		public bool IsTareNameNull
		{
			get { return (this.tareName == null); }
		}

		public void SetTareNameNull()
		{
			// On a struct this clears only the copy it is called on.
			this.tareName = null;
		}

		#endregion > Properties <
	}
}
