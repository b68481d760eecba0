/*
 * Mutable reference-type record for a client: id, client group, optional company, name, optional
 * birthday, e-mail and phone, locked and deletion flags, RecordWasFound, and an optional
 * PropertyGrpInfo value. Unlike the struct records beside it, it is shared by reference, so a
 * change made through one reference is seen by every holder.
 */
using System;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public class ClntInfo
	{
		#region > Declares <
		private int clntId;
		#region Clients
		private int clntGrpId;
		private int? companyId;
		private string clntName;
        /// <summary>
        /// Nullable DateTime, which is why System is imported; null means no birthday is stored.
        /// </summary>
        private DateTime? clntBirthday;
		private bool locked;
		private bool delflag;
		private bool recordWasFound;

        private string clntEMail;
        private string clntPhone; 
        
        /// <summary>
        /// Nullable wrapper around the PropertyGrpInfo struct. Reading .Value while it is null
        /// throws InvalidOperationException, so check HasValue first.
        /// </summary>
        private PropertyGrpInfo? propertyGrpInfo;
		#endregion //Clients
		#endregion > Declares <

        #region > Properties <
		public int ClntId
		{
			get
			{
				return clntId;
			}

			set
			{
				clntId = value;
			}
		}
	

		#region Clients



		public string ClntName
		{
			get
			{
				return clntName;
			}

			set
			{
				clntName = value;
			}
		}

		public bool Locked
		{
			get
			{
				return locked;
			}

			set
			{
				locked = value;
			}
		}

		public DateTime? ClntBirthday
		{
			get
			{
				return clntBirthday;
			}

			set
			{
				clntBirthday = value;
			}
		}

		public int ClntGrpId
		{
			get
			{
				return clntGrpId;
			}

			set
			{
				clntGrpId = value;
			}
		}

        public int? CompanyId
		{
			get
			{
				return companyId;
			}

			set
			{
				companyId = value;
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

		/// <summary>
		/// Был ли определен (найден) рекорд
		/// </summary>
		public bool RecordWasFound
		{
			get
			{
				return recordWasFound;
			}

			set
			{
				recordWasFound = value;
			}
		}

        public string ClntEMail
        {
            get { return clntEMail; }
            set { clntEMail = value; }
        }

        public string ClntPhone
        {
            get { return clntPhone; }
            set { clntPhone = value; }
        }

        public PropertyGrpInfo? PropertyGrpInfo
        {
            get { return propertyGrpInfo; }
            set { propertyGrpInfo = value; }
        }

		#endregion //Clients
        #endregion > Properties <

	}
}
