/*
 * Mutable value record for a user profile: id, name, deletion flag and RecordWasFound, all plain
 * get/set pairs. A default instance has id 0, a null name and both flags false.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct SaUserProfileInfo
	{
		#region > Declares <

        private bool recordWasFound;
		private int saUserProfileId;
		private string saUserProfileName;
		private bool   delflag;

		#endregion > Declares <

		#region > Properties <

        public bool RecordWasFound
        {
            get { return recordWasFound; }
            set { recordWasFound = value; }
        }

		public int SaUserProfileId
		{
			get { return saUserProfileId; }
			set { saUserProfileId = value; }
		}

		public string SaUserProfileName
		{
			get { return saUserProfileName; }
			set { saUserProfileName = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
