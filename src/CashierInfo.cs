/*
 * Mutable value record for one cashier: id, owning cashier group id, name, key string, deletion
 * and disabled flags, a CashierSareaControl flag and RecordWasFound. Its properties pass values
 * straight through with no validation.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// As a struct, a CashierInfo is copied on assignment, so setting a property on the copy leaves
	/// the original unchanged.
	/// </summary>
	public struct CashierInfo
	{
		#region > Declares <

		private int   cashierId;
		private int   cashierGrpId;

		private string cashierName;
        /// <summary>
        /// Stored exactly as given, with no trimming or length check here.
        /// </summary>
        private string cashierKey;
		
		private bool delflag;
        private bool cashierDisabled;
        private bool cashierSareaControl;
        
        private bool recordWasFound;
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

		public int CashierId
		{
			get { return cashierId; }
			set { cashierId = value; }
		}

		public int CashierGrpId
		{
			get { return cashierGrpId; }
			set { cashierGrpId = value; }
		}

        public string CashierKey {
            get { return cashierKey; }
            set { cashierKey = value; }
        }

        public string CashierName {
            get { return cashierName; }
            set { cashierName = value; }
        }

        public bool CashierDisabled
        {
            get { return cashierDisabled; }
            set { cashierDisabled = value; }
        }

        public bool CashierSareaControl
        {
            get { return cashierSareaControl; }
            set { cashierSareaControl = value; }
        }

        public bool Delflag
        {
            get { return delflag; }
            set { delflag = value; }
        }

        #endregion > Properties <
    }
}
