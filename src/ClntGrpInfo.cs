/*
 * Carries one client group record whose discount id and bonus id can each be missing; the
 * Set...Null methods mark one as missing and the Is...Null properties test it.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct ClntGrpInfo
	{
		#region > Fields <

		private bool recordWasFound;
		private int clntGrpId;
		private string clntGrpName;
		private object discId;
		private object bonusId;
		private bool clntGrpManual;
		private ClntGrpType clntGrpType;
		private bool delflag;

		#endregion > Fields <

		/// <summary>
		/// Chaining to this() zeroes every other field first, so discId and bonusId start null,
		/// both flags false and clntGrpType at its default value.
		/// </summary>
		public ClntGrpInfo(int clntGrpId, string clntGrpName) : this()
		{
			this.clntGrpId = clntGrpId;
			this.clntGrpName = clntGrpName;
		}

		#region > Properties <

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool RecordWasFound
		{
			get { return recordWasFound; }
			set { recordWasFound = value; }
		}

		public int ClntGrpId
		{
			get { return clntGrpId; }
			set { clntGrpId = value; }
		}

		public string ClntGrpName
		{
			get { return clntGrpName; }
			set { clntGrpName = value; }
		}

		/// <summary>
		/// Unboxing a null discId throws NullReferenceException, which is rethrown as
		/// DirInfoException; check IsDiscIdNull first. E.g. after new ClntGrpInfo(3, name), DiscId
		/// throws until a value is set.
		/// </summary>
		public int DiscId
		{
			get
			{
				try
				{
					return ((int)(this.discId));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.discId = value;
			}
		}

		/// <summary>
		/// Same null rule as DiscId, tested with IsBonusIdNull.
		/// </summary>
		public int BonusId
		{
			get
			{
				try
				{
					return ((int)(this.bonusId));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.bonusId = value;
			}
		}

		public bool ClntGrpManual
		{
			get { return clntGrpManual; }
			set { clntGrpManual = value; }
		}

		public ClntGrpType ClntGrpType
		{
			get { return clntGrpType; }
			set { clntGrpType = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		public bool IsDiscIdNull
		{
			get { return (this.discId == null); }
		}

		public void SetDiscIdNull()
		{
			this.discId = null;
		}

		public bool IsBonusIdNull
		{
			get { return (this.bonusId == null); }
		}

		public void SetBonusIdNull()
		{
			this.bonusId = null;
		}

		#endregion > Properties <
	}
}
