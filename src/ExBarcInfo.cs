/*
 * Mutable value record for an extra barcode tied to a pack: id, pack id, type and body strings, a
 * deletion flag exposed as Delfalg, and ExBarcWasFound in place of RecordWasFound.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct ExBarcInfo
	{
		#region > Declares <

		private int exBarcId;
		/// <summary>
		/// Plain int, so every extra barcode carries a pack id, 0 by default, with no null state.
		/// </summary>
		private int packId;
		
		private string exBarcType;
		private string exBarcBody;
		private bool delflag;

		private bool exBarcWasFound;

		#endregion > Declares <

		#region > Properties <

		public int ExBarcId
		{
			get { return exBarcId; }
			set { exBarcId = value; }
		}

		public int PackId
		{
			get { return packId; }
			set { packId = value; }
		}

		public string ExBarcType
		{
			get { return exBarcType; }
			set { exBarcType = value; }
		}

		public string ExBarcBody
		{
			get { return exBarcBody; }
			set { exBarcBody = value; }
		}

		public bool Delfalg
		{
			get { return delflag; }
			set { delflag = value; }
		}

		public bool ExBarcWasFound
		{
			get { return exBarcWasFound; }
			set { exBarcWasFound = value; }
		}

		#endregion > Properties <
	}
}
