/*
 * Mutable value record for a cash profile: id, name, an optional SysLog profile id, deletion flag
 * and RecordWasFound. The SysLog profile id is boxed in an object field so it can be unset, and
 * readers test IsSysLogProfileIdNull before reading SysLogProfileId.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct CashProfileInfo
	{
        #region > Declares <

        private bool recordWasFound;
        private int cashProfileId;
        private object sysLogProfileId;
		private string cashProfileName;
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

		public int CashProfileId
		{
			get
			{
				return cashProfileId;
			}

			set
			{
				cashProfileId = value;
			}
        }

        public string CashProfileName
		{
			get
			{
				return cashProfileName;
			}

			set
			{
				cashProfileName = value;
			}
        }

        public int SysLogProfileId
		{
			get
			{
				try
				{
					// Unboxing null to int throws NullReferenceException, which is rethrown as
					// DirInfoException with the original as inner exception. This happens on a
					// default instance or after SetSysLogProfileIdNull.
					return ((int)(this.sysLogProfileId));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.sysLogProfileId = value;
			}
		}

		public bool IsSysLogProfileIdNull
		{
			get { return (this.sysLogProfileId == null); }
		}

		public void SetSysLogProfileIdNull()
		{
			this.sysLogProfileId = null;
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

		#endregion > Properties <
	}
}
