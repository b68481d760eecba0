/*
 * Mutable value record for a pack of an article. It holds pack and article ids; optional barcode,
 * tare, offer and property group ids; unit id, name, quantity, quantity mask, type and shelf life;
 * and the default and deletion flags. It marks the lookup result with RecordWasNotFound, the
 * inverse of the RecordWasFound flag on the other records.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct PackInfo
	{
		#region > Declares <

		private int   packId;
		private int   artId;
		private int?  barcId;
		private int?  tareId;
		private int?  offerId;
		private int   unitId;
		private int?  propertyGrpId;

		private string packName;

		/// <summary>
		/// PackQuantity is backed by packQuant and QuanMask by quantMask, so the names differ from
		/// their properties.
		/// </summary>
		private int packQuant;
		private int quantMask;
		private int packDType;
		private int packShelfLife;
		
		/// <summary>
		/// A plain flag: nothing here keeps it unique among the packs of one article.
		/// </summary>
		private bool isDefault;
		private bool delflag;
		/// <summary>
		/// True means no record was found. A default PackInfo has it false, so it reads as found
		/// unless this flag is set.
		/// </summary>
		private bool recordWasNotFound;
            
		#endregion > Declares <

		#region > Properties <

		public int PackId
		{
			get { return packId; }
			set { packId = value; }
		}

		public int ArtId
		{
			get { return artId; }
			set { artId = value; }
		}

		public int? BarcId
		{
			get { return barcId; }
			set { barcId = value; }
		}

		public int? TareId
		{
			get { return tareId; }
			set { tareId = value; }
		}

		public int? OfferId
		{
			get { return offerId; }
			set { offerId = value; }
		}

		public int UnitId
		{
			get { return unitId; }
			set { unitId = value; }
		}

		public int? PropertyGrpId
		{
			get { return propertyGrpId; }
			set { propertyGrpId = value; }
		}

		public string PackName
		{
			get { return packName; }
			set { packName = value; }
		}

		public int PackQuantity
		{
			get { return packQuant; }
			set { packQuant = value; }
		}

		public int QuanMask
		{
			get { return quantMask; }
			set { quantMask = value; }
		}

		public int PackDType
		{
			get { return packDType; }
			set { packDType = value; }
		}

		public int PackShelfLife
		{
			get { return packShelfLife; }
			set { packShelfLife = value; }
		}

		public bool IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}

		public bool RecordWasNotFound
		{
			get { return recordWasNotFound; }
			set { recordWasNotFound = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <

	}
}
