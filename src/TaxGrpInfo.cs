/*
 * Mutable value record for a tax group: tax id, group id, optional name, rate, type, deletion flag
 * and RecordWasFound. The name is boxed in an object field, with IsTaxGrpNameNull and
 * SetTaxGrpNameNull to track its absence.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public struct TaxGrpInfo
	{
		#region > Declares <

		private bool recordWasFound;
		private int taxId;
		private int taxGrpId;
		/// <summary>
		/// Backs TaxGrpName and holds a string or null; the field and property names differ.
		/// </summary>
		private object     taxName;
		/// <summary>
		/// Backs TaxGrpRate as a whole int; its unit and scale are not defined here.
		/// </summary>
		private int        taxRate;
		private int        taxGrpType;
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

		public string TaxGrpName
		{
			get
			{
				try
				{
					// A null object cast to string yields null, so an unset name reads back as
					// null rather than reaching the catch.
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

		public int TaxGrpRate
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

		public int TaxGrpType
		{
			get
			{
				return taxGrpType;
			}

			set
			{
				taxGrpType = value;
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

		public bool IsTaxGrpNameNull
		{
			get { return (this.taxName == null); }
		}

		public void SetTaxGrpNameNull()
		{
			this.taxName = null;
		}

		#endregion > Properties <
	}
}
