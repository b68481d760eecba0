/*
 * Mutable value record for a price level: id, name, optional key, deletion flag and
 * RecordWasFound. The key is boxed in an object field and must be tested with IsPrcLevelKeyNull
 * before PrcLevelKey is read.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct PrcLevelInfo
	{
        #region > Declares <
        
        private bool recordWasFound;
        private int prcLevelId;
        private string prcLevelName;
        private object prcLevelKey;
        private bool   delflag;

		#endregion > Declares <

		#region > Properties <

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool RecordWasFound
		{
			get { return recordWasFound; }
			set { recordWasFound = value; }
		}
		public int PrcLevelId
		{
			get
			{
				return prcLevelId;
			}

			set
			{
				prcLevelId = value;
			}
		}
	
		public string PrcLevelName
		{
			get
			{
				return prcLevelName;
			}

			set
			{
				prcLevelName = value;
			}
		}

		public int PrcLevelKey
		{
			get
			{
				try
				{
					// Unboxing null to int throws NullReferenceException, which is rethrown as
					// DirInfoException with the original as inner exception. A default instance,
					// or one after SetPrcLevelKeyNull, throws here.
					return ((int)(this.prcLevelKey));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.prcLevelKey = value;
			}
		}

		public bool Delflag
		{
			get
			{
				return delflag;
			}

			set
			{
				delflag = value;
			}
		}

		public bool IsPrcLevelKeyNull
		{
			get { return (this.prcLevelKey == null); }
		}

		public void SetPrcLevelKeyNull()
		{
			this.prcLevelKey = null;
		}

        #endregion > Properties <
    }
}
