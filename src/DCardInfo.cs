/*
 * Mutable value record for a discount card: internal id, code, number, linked client, payment-use
 * flag, lock and deletion flags, PIN code and DCardWasFound. The client link is held as a plain
 * object, so it may be null or whatever key type the caller stores.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct DCardInfo
	{
		#region > Declares <

		private bool dCardWasFound;

		/// <summary>
		/// DCardId reads and writes this field dCradId, and DCradName is backed by dCardName, so
		/// property and field spellings differ when searching or renaming.
		/// </summary>
		private string dCradId;
		private string dCradCode;
        private string dCardName;
		
		/// <summary>
		/// Untyped: the ClntId property also exposes it as object, so callers cast it themselves.
		/// </summary>
		private object clntId;
        private bool isPayment;

		private bool delflag;
		private bool locked;
		private string pinCode;
		#endregion > Declares <

		#region > Properties <

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool DCardWasFound
		{
			get { return dCardWasFound; }
			set { dCardWasFound = value; }
		}

		/// <summary>Внутренний номер</summary>
		public string DCardId
		{
			get { return dCradId; }
			set { dCradId = value; }
		}

		/// <summary>Код</summary>
		public string DCradCode
		{
			get { return dCradCode; }
			set { dCradCode = value; }
		}

		/// <summary>Номер</summary>
		public string DCradName
		{
			get { return dCardName; }
			set { dCardName = value; }
		}

		/// <summary>Признак использования для оплаты</summary>
		public bool IsPayment
		{
			get { return isPayment; }
			set { isPayment = value; }
		}

		/// <summary>Ссылка на клиента</summary>
		public object ClntId
		{
			get { return clntId; }
			set { clntId = value; }
		}

		/// <summary>Признак удаления</summary>
		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

        /// <summary>Блок</summary>
		public bool Locked
		{
			get { return locked; }
			set { locked = value; }
		}

        /// <summary>Пин-код</summary>
		public string PinCode
		{
            get { return pinCode; }
			set { pinCode = value; }
		}
		#endregion > Properties <
	}
}
