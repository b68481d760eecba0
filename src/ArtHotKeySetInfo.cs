/*
 * Mutable value record for a hot-key set: id, name, deletion flag and RecordWasFound. A default
 * instance has id 0, a null name and both flags false.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct ArtHotKeySetInfo
	{
		#region > Declares <

        private bool recordWasFound;
		private int artHotKeySetId;
		private string artHotKeySetName;
		private bool   delflag;
		#endregion > Declares <

		#region > Properties <

        public bool RecordWasFound
        {
            get { return recordWasFound; }
            set { recordWasFound = value; }
        }

		public int ArtHotKeySetId
		{
			get { return artHotKeySetId; }
			set { artHotKeySetId = value; }
		}
		
		public string ArtHotKeySetName
		{
		  get { return artHotKeySetName; }
		  set	{ artHotKeySetName = value; }
		}

		public bool Delflag
		{
		  get { return delflag; }
		  set	{ delflag = value; }
		}

		#endregion > Properties <
	}
}
