/*
 * Mutable value record for one hot-key entry. It holds the entry's id, the id of its set, an
 * optional pack id, the key stroke, a deletion flag and RecordWasFound. The pack id is boxed in an
 * object field so it can be absent, and callers test IsPackIdNull before reading PackId.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct ArtHotKeyInfo
	{
		#region > Declares <

        private bool recordWasFound;
		private int artHotKeyId;
		private int     artHotKeySetId;
		/// <summary>
		/// Holds a boxed int or null. The PackId setter takes an int, so only SetPackIdNull or a
		/// default instance leaves this null.
		/// </summary>
		private object  packId;
		private string artHotKeyStroke;
		private bool   delflag;
		#endregion > Declares <

		#region > Properties <

        public bool RecordWasFound
        {
            get { return recordWasFound; }
            set { recordWasFound = value; }
        }

		public int ArtHotKeyId
		{
			get { return artHotKeyId; }
			set { artHotKeyId = value; }
		}
	
		public int ArtHotKeySetId
		{
			get { return artHotKeySetId; }
			set { artHotKeySetId = value; }
		}

		public int PackId
		{
			get
			{
				try
				{
					// Unboxing null to int throws NullReferenceException, which is rethrown as
					// DirInfoException. A default instance, or one after SetPackIdNull, throws
					// here.
					return ((int)(this.packId));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.packId = value;
			}
		}
       
		public string ArtHotKeyStroke
		{
		  get { return artHotKeyStroke; }
		  set	{ artHotKeyStroke = value; }
		}

		public bool Delflag
		{
		  get { return delflag; }
		  set	{ delflag = value; }
		}

		public bool IsPackIdNull
		{
			get { return (this.packId == null); }
		}

		public void SetPackIdNull()
		{
			this.packId = null;
		}
		#endregion > Properties <

	}
}
