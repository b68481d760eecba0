/*
 * Holds the logged-in account's identity, profile and permission rows in one process-wide instance
 * that is created on first use. LoadUserDataFromDb must run first: it finds an active, non-deleted
 * account by password, then that account's profile, then the profile's permission rows, and merges
 * each result into a private typed dataset. The getters return the cached fields. GetPermissions
 * answers from the permission rows. Until a profile id has been loaded it is DBNull, and every
 * permission answers Forbidden. The table and column names used in the SQL are read from the typed
 * dataset's schema.
 */
using System;
using System.Windows.Forms;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class CurrentSAUserDomain : ICurrentSAUserDomain, 
									ICurrentSAUserPermissionsDomain
	{
		private readonly DBManager			dbManager;
		private readonly CurrentSAUserDataSet		saUserDataSet;

		private int							saUserId;
		private string						saUserName;
		private string						saUserProfileName;
		/// <summary>
		/// Typed as object so it can hold DBNull until a user is loaded; GetPermissions tests for
		/// exactly that value.
		/// </summary>
		private object						saUserProfileId;
		private string						message;

		/// <summary>
		/// Created on the first GetInstance call and reused afterwards, together with whatever user
		/// was last loaded.
		/// </summary>
		private static CurrentSAUserDomain	instance;

		#region Constructor

		private CurrentSAUserDomain(DBManager dbManager)
		{
			this.dbManager		= dbManager;
			this.saUserDataSet  = new CurrentSAUserDataSet();

			// These are the not-logged-in values; only a call to LoadUserDataFromDb replaces them.
			this.saUserId				= -1;
			this.saUserName				= "";
			this.saUserProfileName		= "";
			this.saUserProfileId		= DBNull.Value;
		}

		#endregion

		#region ICurrentSAUserDomain
		string ICurrentSAUserDomain.GetUserName()
		{
			return this.saUserName;
		}

		object ICurrentSAUserDomain.GetProfileId()
		{
			return this.saUserProfileId;
		}

		string ICurrentSAUserDomain.GetProfileName()
		{
			return this.saUserProfileName;
		}

		/// <summary>
		/// Returns the same object under its other interface, so permission checks read the rows
		/// this instance loaded.
		/// </summary>
		ICurrentSAUserPermissionsDomain ICurrentSAUserDomain.Permissions
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region ICurrentSAUserPermissionsDomain

		Permission ICurrentSAUserPermissionsDomain.GetPermissions
			(PermissionObject permissionObject)
		{
			this.message = string.Format("GetPerrmissions({0})", 
				permissionObject.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);
			// With no profile loaded the dataset is not consulted and everything is denied.
			if (this.saUserProfileId == DBNull.Value)
			{
				return Permission.Forbidden;
			}
			// Looks up by composite key: the permission object's enum value plus the profile id.
			// With enum value 3 and profile 7, the row keyed (3, 7) is returned; if there is none,
			// Forbidden is returned.
			CurrentSAUserDataSet.SAUSERPVGRow rowPVG = 
				this.saUserDataSet.SAUSERPVG.FindBySAUSERPVGKEYSAUSERPROFILEID(
				(int)permissionObject, (int)this.saUserProfileId);
			if (rowPVG != null)
			{
				// The stored number is cast straight to Permission, so database values must use
				// the enum's numeric values.
				return (Permission)rowPVG.SAUSERPVGVALUE;
			}
			return Permission.Forbidden;
		}

		#endregion

		#region Public methods

		public bool LoadUserDataFromDb(string password)
		{
			this.message = "Login()";
			Log.Write(this.message, Log.MessageType.Debug, this);

			#region Load Userdata

			// The filter requires not deleted, a matching password and not disabled. Single quotes
			// are doubled, so ab'c becomes ab''c and stays inside the literal. A null password is
			// treated as an empty string.
			string strSQL = string.Format(
				"{0} = 0 AND {1} = '{2}' AND {3} = 0",
				this.SaUserDelflagColumnName, 
				this.SaUserPasswordColumnName,
				(password ?? "").Replace("'", "''"),
				this.SaUserSaUserDisabledColumnName);

			DataTable dirTable = this.dbManager.GetDir(this.SaUserTableName, strSQL, "", "", false);
			// If there is no result or no matching account, the method returns false and the
			// cached user and dataset stay unchanged.
			if ((dirTable == null) || (dirTable.Rows.Count == 0))
			{
				return false;
			}
 
			// Clearing before the merge keeps rows from a previous login from mixing with this
			// user's rows. The merge relies on Merge matching the returned table to SAUSER by
			// name.
			this.saUserDataSet.Clear();
			this.saUserDataSet.Merge(dirTable);

			// If several accounts match, the first row decides the user.
			CurrentSAUserDataSet.SAUSERRow rowUser = 
				(CurrentSAUserDataSet.SAUSERRow)this.saUserDataSet.SAUSER.Rows[0];
		
			this.saUserId = rowUser.SAUSERID;
			this.saUserName = rowUser.SAUSERNAME;
			this.saUserProfileId = rowUser.SAUSERPROFILEID;

			#endregion

			#region Load userProfile

			strSQL = string.Format(
				"{0} = 0 AND {1} = {2}",
				this.SaUserProfileDelflagColumnName, 
				this.SaUserProfileIdColumnName,
				rowUser.SAUSERPROFILEID.ToString());
			dirTable = this.dbManager.GetDir(this.SaUserProfileTableName, strSQL, "", "", false);
			this.saUserDataSet.Merge(dirTable);

			// The method returns false here after the user id, name and profile id above were
			// already assigned. Because no permission rows were merged, GetPermissions still
			// answers Forbidden.
			if (this.saUserDataSet.SAUSERPROFILE.Rows.Count == 0)
			{
				return false;
			}
			
			CurrentSAUserDataSet.SAUSERPROFILERow profileRow =
				(CurrentSAUserDataSet.SAUSERPROFILERow)this.saUserDataSet.SAUSERPROFILE.Rows[0];
			this.saUserProfileName = profileRow.SAUSERPROFILENAME;
			
			#endregion

			#region Load userProfile Permissions

			// The number of permission rows is not checked. With none loaded the method still
			// returns true, and every lookup yields Forbidden.
			strSQL = string.Format(
				"{0} = 0 AND {1} = {2}",
				this.SaUserPvgDelflagColumnName, 
				this.SaUserPvgSaUserProfileIdColumnName,
				profileRow.SAUSERPROFILEID.ToString());
			dirTable = this.dbManager.GetDir(this.SaUserPvgTableName, strSQL, "", "", false);
			this.saUserDataSet.Merge(dirTable);

			#endregion

			return true;
		}

		#endregion

		#region Singleton

		public static CurrentSAUserDomain GetInstance()
		{
			if (instance == null)
			{
				instance = new CurrentSAUserDomain(DBManager.GetInstance());
			}
			return instance;
		}

		#endregion

		#region Internal helpers

		#region Table CurrentUser
		
		private string SaUserTableName
		{
			get
			{
				return this.saUserDataSet.SAUSER.TableName;
			}
		}

		private string SaUserIdColumnName
		{
			get
			{
				return this.saUserDataSet.SAUSER.SAUSERIDColumn.ColumnName;
			}
		}

		private string SaUserSaUserDisabledColumnName
		{
			get
			{
				return this.saUserDataSet.SAUSER.SAUSERDISABLEDColumn.ColumnName;
			}
		}

		private string SaUserPasswordColumnName
		{
			get
			{
				return this.saUserDataSet.SAUSER.SAUSERPASSWORDColumn.ColumnName;
			}
		}

		private string SaUserDelflagColumnName
		{
			get
			{
				return this.saUserDataSet.SAUSER.DELFLAGColumn.ColumnName;
			}
		}

		#endregion

		#region Table CurrentUserProfile

		private string SaUserProfileTableName
		{
			get
			{
				return this.saUserDataSet.SAUSERPROFILE.TableName;
			}
		}

		private string SaUserProfileIdColumnName
		{
			get
			{
				return this.saUserDataSet.SAUSERPROFILE.SAUSERPROFILEIDColumn.ColumnName;
			}
		}

		private string SaUserProfileDelflagColumnName
		{
			get
			{
				return this.saUserDataSet.SAUSERPROFILE.DELFLAGColumn.ColumnName;
			}
		}

		#endregion

		#region Table CurrentUserPvg

		private string SaUserPvgTableName
		{
			get
			{
				return this.saUserDataSet.SAUSERPVG.TableName;
			}
		}

		private string SaUserPvgSaUserProfileIdColumnName
		{
			get
			{
				return this.saUserDataSet.SAUSERPVG.SAUSERPROFILEIDColumn.ColumnName;
			}
		}

		private string SaUserPvgDelflagColumnName
		{
			get
			{
				return this.saUserDataSet.SAUSERPVG.DELFLAGColumn.ColumnName;
			}
		}

		#endregion

		#endregion
	}
}
