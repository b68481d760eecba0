/*
 * Mutable value record for a barcode format: id, optional name, mask, prefix length, deletion flag
 * and RecordWasFound. The name lives in an object field so its absence can be tested with
 * IsBarcNameNull and restored with SetBarcNameNull.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct BarcInfo
	{
		#region > Declares <

		private bool recordWasFound;
		#region Barcodes
		private int barcId;
		/// <summary>
		/// Holds a string or null; the BarcName setter stores whatever string it is given, null
		/// included.
		/// </summary>
		private object barcName;
		private string barcMasc;
		private int prefixLen;
		private bool delflag;
		#endregion //Barcodes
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

		#region Barcodes

		public int BarcId
		{
			get
			{
				return barcId;
			}

			set
			{
				barcId = value;
			}
		}

		public string BarcName
		{
			get
			{
				try
				{
					// Casting a null object to string yields null, so an unset name reads back as
					// null. IsBarcNameNull gives the same answer without reading the value.
					return ((string)(this.barcName));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.barcName = value;
			}
		}

		public string BarcMasc
		{
			get
			{
				return barcMasc;
			}

			set
			{
				barcMasc = value;
			}
		}

		public int PrefixLen
		{
			get
			{
				return prefixLen;
			}

			set
			{
				prefixLen = value;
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

		public bool IsBarcNameNull
		{
			get { return (this.barcName == null); }
		}

		public void SetBarcNameNull()
		{
			this.barcName = null;
		}
		#endregion //Barcodes
		#endregion > Properties <

	}
}
