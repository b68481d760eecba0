namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct TaxInfo
	{
		#region > Declares <

		private bool recordWasFound;
		private int taxId;
		private int taxGrpId;
		private object     taxName;
		private int        taxRate;
		private bool       delflag;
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

		public int TaxId
		{
			get
			{
				return taxId;
			}

			set
			{
				taxId = value;
			}
		}
	
		public int TaxGrpId
		{
			get
			{
				return taxGrpId;
			}
			set
			{
				taxGrpId = value;
			}
		}

		public string TaxName
		{
			get
			{
				try
				{
					return ((string)(this.taxName));
				}

				catch (System.NullReferenceException e)
				{
					throw new DirInfoException("Cannot get value because it is null.", e);
				}
			}

			set
			{
				this.taxName = value;
			}
		}

		public int TaxRate
		{
			get
			{
				return taxRate;
			}

			set
			{
				taxRate = value;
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

		public bool IsTaxNameNull
		{
			get { return (this.taxName == null); }
		}

		public void SetTaxNameNull()
		{
			this.taxName = null;
		}

		#endregion > Properties <
	}
}
