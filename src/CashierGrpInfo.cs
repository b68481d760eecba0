/*
 * Mutable value record for a cashier group: id, name, a disabled flag kept apart from the deletion
 * flag, and RecordWasFound. Every member is a plain get/set pair with no checks, so a default
 * instance has id 0, a null name and every flag false.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct CashierGrpInfo
	{
		#region > Declares <
        private bool recordWasFound;

		private int   cashierGrpId;
		private string cashierGrpName;
		private bool   cashierGrpDisabled;
		private bool   delflag;
		#endregion > Declares <

		#region > Properties <

        public bool RecordWasFound
        {
            get { return recordWasFound; }
            set { recordWasFound = value; }
        }

		public int CashierGrpId
		{
			get { return cashierGrpId; }
			set { cashierGrpId = value; }
		}

		public string CashierGrpName
		{
			get { return cashierGrpName; }
			set { cashierGrpName = value; }
		}

		public bool CashierGrpDisabled
		{
			get { return cashierGrpDisabled; }
			set { cashierGrpDisabled = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
