/*
 * Mutable value record for a user: id, name, password string, profile id, disabled and deletion
 * flags, a UserSareaControl flag and RecordWasFound.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// As a struct it is copied on assignment, so changing SaUserDisabled on a copy leaves the
	/// original unchanged.
	/// </summary>
	public struct SaUserInfo
	{
		#region > Declares <
		
        private int saUserId;
		private string saUserName;
		/// <summary>
		/// Stored and returned exactly as given, with no transformation in this struct.
		/// </summary>
		private string saUserPass;
		private bool delflag;

		private int  saUserProfileId;
		private bool saUserDisabled;
        private bool recordWasFound;
        private bool userSareaControl;
		#endregion > Declares <

		#region > Properties <

		public int SaUserId
		{
			get { return saUserId; }
			set	{ saUserId = value; }
		}

		public string SaUserName
		{
		  get { return saUserName; }
		  set	{ saUserName = value; }
		}

        public string SaUserPass
        {
          get { return saUserPass; }
          set	{ saUserPass = value; }
        }

		public bool Delflag
		{
          get { return delflag; }
          set	{ delflag = value; }
		}

		public int SaUserProfileId
		{
		  get { return saUserProfileId; }
		  set	{ saUserProfileId = value; }
		}

        public bool SaUserDisabled
        {
            get { return saUserDisabled; }
            set	{ saUserDisabled = value; }
        }

        public bool UserSareaControl
        {
            get { return userSareaControl; }
            set { userSareaControl = value; }
        }

        /// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
        public bool RecordWasFound
        {
            get { return recordWasFound; }
            set { recordWasFound = value; }
        }
		#endregion //> Properties <
	}
}
