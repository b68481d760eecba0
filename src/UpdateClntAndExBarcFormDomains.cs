/*
 * Domain objects that the client, client group, company, EXBARC and unit forms use to reach data.
 * Each child domain keeps a DBManager for reads through GetDir and works on the shared MainDataSet
 * it gets from its base class. Edits land on rows in MainDataSet tables such as CLNT and EXBARC.
 * Parent domains expose their children through interface properties and pass ClearSource and
 * ClearUsedMainDataSetTables calls on to them. Several child domains return themselves for every
 * role interface, so show, add, modify and restore calls on one object share its fields and the
 * same dataset rows.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	#region Client

	/// <summary>
	/// Summary description for UpdateClntFormClntChildDomain.
	/// </summary>
	internal class UpdateClntFormClntChildDomain : ChildBaseDamain, IUpdateClntFormModifyClntDomain, IUpdateClntFormRestoreClntDomain, IUpdateClntFormAddClntDomain, IUpdateClntFormShowClntDomain, IUpdateClntFormClntDomain
	{
		/// <summary>
		/// Holds the result of the last LoadRecordIntoDataSet call. Source hands out this same
		/// instance, so each load overwrites it in place, and members a later load does not set
		/// keep their old values.
		/// </summary>
		private ClntInfo clntInfo;
		private DBManager dbManager;
		/// <summary>
		/// Scratch text for the trace log, rebuilt at the start of each traced method.
		/// </summary>
		private string message;

		public UpdateClntFormClntChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.clntInfo = new ClntInfo(); 
			// Starts as not found, so reading Source before any load reports no record.
			this.clntInfo.RecordWasFound= false;
		}

		#region Implementation of IUpdateClntFormClntDomain
		/// <summary>
		/// Looks up a client by exact name straight from the database, without touching mainDataSet
		/// or the clntInfo field. The local clntInfo below shadows the field, so the result goes
		/// only to the caller. If several clients share the name, only the first returned row is
		/// used.
		/// </summary>
		ClntInfo IUpdateClntFormClntDomain.GetClntInfo(string clntName)
		{
			message = string.Format("GetClntInfo({0})", clntName);
			Log.Write(message, Log.MessageType.Trace,this);

			// Doubles each apostrophe so the name stays inside the quoted filter literal: O'Neil
			// becomes O''Neil, and the filter reads <name column> = 'O''Neil'.
			clntName = clntName.Replace("'","''");

			DataTable dataTable = null;
			ClntInfo clntInfo = new ClntInfo();

			string filter = string.Format("{0} = '{1}'", 
				this.ClntClntNameColumnName,
				clntName);

			try
			{
				dataTable = dbManager.GetDir(
					this.ClntTableName,
					filter,
					"",
					"",
					false);

				// A null table and an empty table both count as not found. The returned object
				// then has RecordWasFound false and no other member set.
				if(dataTable != null && dataTable.Rows.Count != 0)
				{
					DataRow row = dataTable.Rows[0];

					clntInfo.RecordWasFound = true;
					clntInfo.ClntId 		= (int)row[this.ClntClntIdColumnName];
					clntInfo.ClntGrpId 		= (int)row[this.ClntClntGrpIdColumnName];
					// Nullable columns are checked for DBNull before the cast, because unboxing
					// DBNull to int or string would throw. CompanyId, birthday, e-mail and phone
					// come back null in that case.
					clntInfo.CompanyId 		= row[this.ClntCompanyIdColumnName] is DBNull ? null : (int?)row[this.ClntCompanyIdColumnName]; 
					clntInfo.ClntName 		= (string)row[this.ClntClntNameColumnName];
					// DELFLAG and LOCKED are stored as shorts, and only the value 1 maps to true;
					// 0 or any other value gives false.
					clntInfo.Delflag 		= (short)row[this.ClntDelflagColumnName] == 1?true:false;
					clntInfo.Locked			= (short)row[this.ClntLockedColumnName] == 1?true:false;
					// The birthday column holds a string that DateTimeHelper.LogToDate turns into
					// a DateTime. Modify, Restore and Add write it back with ToLogDate.
					clntInfo.ClntBirthday 	= row[this.ClntClntBirthdayColumnName] is DBNull ? null : (DateTime?)DateTimeHelper.LogToDate((string)row[this.ClntClntBirthdayColumnName]);
					clntInfo.ClntEMail 		= row[this.ClntPrimaryEMailColumnName] is DBNull ? null : (string)row[this.ClntPrimaryEMailColumnName];
					clntInfo.ClntPhone 		= row[this.ClntPrimaryPhoneColumnName] is DBNull ? null : (string)row[this.ClntPrimaryPhoneColumnName];
				}
				else
				{
					clntInfo.RecordWasFound = false;
				}

				return clntInfo;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				// Clears the fetched rows on both the success path and the exception path. The
				// ClntInfo already holds the copied values, so clearing does not affect it.
				if(dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}

		
		/// <summary>
		/// This property and the three after it return this object, so every role works on the same
		/// clntInfo, message and mainDataSet.
		/// </summary>
		IUpdateClntFormShowClntDomain IUpdateClntFormClntDomain.IShowDomain
		{
			get
			{
				return this; 
			}
		}

		IUpdateClntFormAddClntDomain IUpdateClntFormClntDomain.IAddDomain
		{
			get
			{
				return this; 
			}
		}

		IUpdateClntFormModifyClntDomain IUpdateClntFormClntDomain.IModifyDomain
		{
			get
			{
				return this; 
			}
		}

		IUpdateClntFormRestoreClntDomain IUpdateClntFormClntDomain.IRestoreDomain
		{
			get
			{
				return this; 
			}
		}

		#endregion

		#region Implementation of IUpdateClntFormShowClntDomain

		/// <summary>
		/// Fetches the client row by id, merges it into mainDataSet.CLNT and fills the shared
		/// clntInfo from the merged typed row, so Source reflects this load. The finish event is
		/// sent from finally, so listeners get it even when a fetch throws.
		/// </summary>
		void IUpdateClntFormShowClntDomain.LoadRecordIntoDataSet(int clntId)
		{
			message = string.Format("LoadRecordIntoDataSet({0})", clntId.ToString());
			Log.Write(message, Log.MessageType.Trace,this);

			DataTable recordTable    = null;
			DataTable propertyGrpTable = null;

			try 
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(this.DomainResourceManager.GetString(3250));

				#region CLNT

				// The id is numeric, so the filter has no quotes: client 42 gives <id column> =
				// 42.
				string filter = string.Format("{0} = {1}", 
					this.ClntClntIdColumnName,
					clntId.ToString());

				recordTable = dbManager.GetDir(
					this.ClntTableName,
					filter,
					"",
					"",
					false);

				if(recordTable != null && recordTable.Rows.Count != 0)
				{
					// Merging places the row in the typed CLNT table, where FindByCLNTID can
					// locate it by key. A later Modify or Restore for this id then finds the row
					// without another query.
					mainDataSet.Merge(recordTable);

					MainDataSet.CLNTRow clntRow = (MainDataSet.CLNTRow)mainDataSet.CLNT.FindByCLNTID(clntId);

					clntInfo.RecordWasFound = true;
					clntInfo.ClntId 		= clntRow.CLNTID;
					clntInfo.ClntGrpId 		= clntRow.CLNTGRPID;
					clntInfo.CompanyId 		= clntRow.IsCOMPANYIDNull() ? null : (int?)clntRow.COMPANYID;
					clntInfo.ClntName 		= clntRow.CLNTNAME;
					clntInfo.Locked			= clntRow.LOCKED == 1?true:false;
					clntInfo.Delflag 		= clntRow.DELFLAG == 1?true:false;;
					clntInfo.ClntBirthday 	= clntRow.IsCLNTBIRTHDAYNull() ? null :(DateTime?) DateTimeHelper.LogToDate(clntRow.CLNTBIRTHDAY);
					clntInfo.ClntEMail 		= clntRow.IsPRIMARYEMAILNull() ? null : clntRow.PRIMARYEMAIL;
					clntInfo.ClntPhone 		= clntRow.IsPRIMARYPHONENull() ? null : clntRow.PRIMARYPHONE;
				
					// The group name is read from its own table only when the client has a group
					// id. If the id is set but the lookup returns no row, PropertyGrpInfo keeps
					// whatever it held before.
					if(!clntRow.IsPROPERTYGRPIDNull())
					{
						filter = string.Format("{0} = {1}", 
							this.PropertyGrpPropertyGrpIdColumnName,
							clntRow.PROPERTYGRPID);

						propertyGrpTable = dbManager.GetDir(
							this.PropertyGrpTableName,
							filter,
							"",
							"",
							false);

						if(propertyGrpTable != null && propertyGrpTable.Rows.Count != 0)
						{
							PropertyGrpInfo pi = new PropertyGrpInfo();
							pi.PropertyGrpName = (string)propertyGrpTable.Rows[0][PropertyGrpPropertyGrpNameColumnName];
							pi.PropertyGrpId = clntRow.PROPERTYGRPID;
							clntInfo.PropertyGrpInfo = pi;
						}
					}
					else
					{
						clntInfo.PropertyGrpInfo = null;
					}
					
				}
				else
				{ 
					// Only the flag is reset; the other clntInfo members keep values from any
					// earlier load, so callers must check RecordWasFound first.
					clntInfo.RecordWasFound = false;
				}
				
				#endregion
				
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally 
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);

				// Clears both fetched tables whether or not the load succeeded; the merged copy in
				// mainDataSet is separate and stays.
				if(recordTable != null) 
					recordTable.Clear();

				if(propertyGrpTable != null) 
					propertyGrpTable.Clear();
			}
		}

		
		/// <summary>
		/// Returns the shared instance, not a copy, so a later load changes what an earlier caller
		/// holds.
		/// </summary>
		ClntInfo IUpdateClntFormShowClntDomain.Source 
		{
			get 
			{
					return clntInfo;
			}
		}
		#endregion

		#region Implementation of IUpdateClntFormModifyClntDomain

		/// <summary>
		/// Writes new values onto the client's CLNT row in mainDataSet, first loading and merging
		/// the row from the database if it is not already there. If the id exists in neither place,
		/// the method returns without a change or an error. DELFLAG is left as it is, unlike in
		/// Restore.
		/// </summary>
		void IUpdateClntFormModifyClntDomain.Modify(int clntId, string clntName, int clntGrpId, 
			int? companyId, DateTime? clntBirthday, bool locked, string clntEmail, string clntPhone,
			int? propertyGrpId)
		{
			message = string.Format("Modify({0},{1},{2})", 
				clntId.ToString(),
				clntName,
				clntGrpId.ToString());

			Log.Write(message, Log.MessageType.Trace,this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(3251));

				// Checks the dataset first, so a row already loaded or edited is updated in place
				// instead of being fetched again.
				MainDataSet.CLNTRow row = (MainDataSet.CLNTRow)mainDataSet.CLNT.FindByCLNTID(clntId);

				if(row == null)
				{
					string filter = string.Format("{0} = {1}", 
							this.ClntClntIdColumnName,
							clntId.ToString());

					DataTable dt = dbManager.GetDir(
						this.ClntTableName,
						filter,
						"",
						"",
						false);

					if(dt != null && dt.Rows.Count != 0)
					{
						mainDataSet.Merge(dt);

						row = (MainDataSet.CLNTRow)mainDataSet.CLNT.FindByCLNTID(clntId);

						dt.Clear();
					}
				}

				if(row != null)
				{
					row.CLNTNAME	= clntName;
					row.CLNTGRPID	= clntGrpId;

					// Stored as short 1 or 0, matching how the load methods read it back.
					row.LOCKED = (short)(locked ? 1:0);

					if(clntBirthday.HasValue)
					{
						row.CLNTBIRTHDAY = DateTimeHelper.ToLogDate(clntBirthday.Value);
					}
					else
					{
						row.SetCLNTBIRTHDAYNull();
					}

					// A null argument clears the column through its Set…Null method; an empty
					// string is stored as given.
					if(clntPhone != null)
					{ 
						row.PRIMARYPHONE = clntPhone;
					}
					else
					{
						row.SetPRIMARYPHONENull();
					}

					if(clntEmail != null)
					{ 
						row.PRIMARYEMAIL = clntEmail;
					}
					else
					{
						row.SetPRIMARYEMAILNull();
					}

					if(companyId.HasValue)
					{
						row.COMPANYID = companyId.Value;
					}
					else
					{
						row.SetCOMPANYIDNull();
					}

					if(propertyGrpId.HasValue)
					{
						row.PROPERTYGRPID = propertyGrpId.Value;
					}
					else
					{
						row.SetPROPERTYGRPIDNull();
					}
				}
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}
		#endregion

		#region Implementation of IUpdateClntFormRestoreClntDomain

		/// <summary>
		/// Same steps as Modify, but DELFLAG is also set to 0, so a soft-deleted client becomes
		/// current again.
		/// </summary>
		void IUpdateClntFormRestoreClntDomain.Restore(int clntId, string clntName, int clntGrpId, 
			int? companyId, DateTime? clntBirthday, bool locked, string clntEmail, string clntPhone,
			int? propertyGrpId)
		{
			message = string.Format("Restore({0},{1},{2})", 
				clntId.ToString(),
				clntName,
				clntGrpId.ToString());

			Log.Write(message, Log.MessageType.Trace,this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(3253));

				MainDataSet.CLNTRow row = (MainDataSet.CLNTRow)mainDataSet.CLNT.FindByCLNTID(clntId);

				if(row == null)
				{
					string filter = string.Format("{0} = {1}", 
						this.ClntClntIdColumnName,
						clntId.ToString());

					DataTable dt = dbManager.GetDir(
						this.ClntTableName,
						filter,
						"",
						"",
						false);

					if(dt != null && dt.Rows.Count != 0)
					{
						mainDataSet.Merge(dt);

						row = (MainDataSet.CLNTRow)mainDataSet.CLNT.FindByCLNTID(clntId);

						dt.Clear();
					}
				}

				if(row != null)
				{
					row.CLNTNAME	= clntName;
					row.CLNTGRPID	= clntGrpId;

					row.LOCKED = (short)(locked ? 1:0);
					row.DELFLAG = 0;

					if(clntBirthday.HasValue)
					{
						row.CLNTBIRTHDAY = DateTimeHelper.ToLogDate(clntBirthday.Value);
					}
					else
					{
						row.SetCLNTBIRTHDAYNull();
					}

					if(clntPhone != null)
					{ 
						row.PRIMARYPHONE = clntPhone;
					}
					else
					{
						row.SetPRIMARYPHONENull();
					}

					if(clntEmail != null)
					{ 
						row.PRIMARYEMAIL = clntEmail;
					}
					else
					{
						row.SetPRIMARYEMAILNull();
					}

					if(companyId.HasValue)
					{
						row.COMPANYID = companyId.Value;
					}
					else
					{
						row.SetCOMPANYIDNull();
					}

					if(propertyGrpId.HasValue)
					{
						row.PROPERTYGRPID = propertyGrpId.Value;
					}
					else
					{
						row.SetPROPERTYGRPIDNull();
					}
				}
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}

		}
		#endregion

		#region Implementation of IUpdateClntFormAddClntDomain

		/// <summary>
		/// Builds a new CLNT row under the next key from GetLatestPrimatyKey, adds it to
		/// mainDataSet.CLNT and returns that key. Nullable arguments that are null leave their
		/// columns unassigned instead of calling Set…Null.
		/// </summary>
		int IUpdateClntFormAddClntDomain.Add(string clntName, int clntGrpId, 
			int? companyId, DateTime? clntBirthday, bool locked, string clntEmail, string clntPhone,
			int? propertyGrpId)
		{
			message = string.Format("Add({0},{1})", 
				clntName,
				clntGrpId.ToString());

			Log.Write(message, Log.MessageType.Trace,this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(3252));

				// The key is fetched before the row is built, so the same value is both stored in
				// CLNTID and returned.
				int clntId = dbManager.GetLatestPrimatyKey(this.ClntTableName, this.ClntClntIdColumnName);

				MainDataSet.CLNTRow row = mainDataSet.CLNT.NewCLNTRow();
				
				row.CLNTID 	= clntId;
				row.CLNTGRPID	= clntGrpId;
				row.CLNTNAME = clntName;

				row.LOCKED = (short)(locked ? 1:0);
				row.DELFLAG = 0;
				// New rows start not deleted, with update count 0.
				row.UPDATENUM = 0;

				if(clntBirthday.HasValue)
				{
					row.CLNTBIRTHDAY = DateTimeHelper.ToLogDate(clntBirthday.Value);
				}

				if(companyId.HasValue)
				{
					row.COMPANYID = companyId.Value;
				}

				if(propertyGrpId.HasValue)
				{
					row.PROPERTYGRPID = propertyGrpId.Value;
				}

				if(clntPhone != null)
				{ 
					row.PRIMARYPHONE = clntPhone;
				}

				if(clntEmail != null)
				{ 
					row.PRIMARYEMAIL = clntEmail;
				}

				// FindByCLNTID implies CLNTID is the table key, so adding an id already present
				// throws. The exception is logged and rethrown.
				mainDataSet.CLNT.AddCLNTRow(row);

				return clntId;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}

		}
		#endregion

		/// <summary>
		/// Resets only the found flag; the other fields keep their values, the same rule as a
		/// failed load.
		/// </summary>
		public override void ClearSource()
		{
			clntInfo.RecordWasFound = false;
		}
		
		/// <summary>
		/// Empties the shared CLNT table. This drops rows merged by loads along with any changes
		/// from Modify, Restore or Add that are still only in the dataset.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CLNT.Clear();
		}
	}
	#endregion
	
	#region Client Group

	/// <summary>
	/// Summary description for UpdateClntFormClntGrpChildDomain.
	/// </summary>
	internal class UpdateClntFormClntGrpChildDomain : ChildBaseDamain, IUpdateClntFormShowClntGrpDomain, IUpdateClntFormClntGrpDomain
	{
		/// <summary>
		/// Holds the last loaded group list outside mainDataSet. LoadNotDeletedData replaces this
		/// reference, so Source must be read again after each load.
		/// </summary>
		private DataTable clntGrpTable; 
		private DBManager dbManager;

		public UpdateClntFormClntGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			clntGrpTable = new DataTable(this.ClntGrpTableName);
		}

		#region Implementation of IUpdateClntFormClntGrpDomain
		IUpdateClntFormShowClntGrpDomain IUpdateClntFormClntGrpDomain.IShowDomain
		{
			get
			{
				return this; 
			}
		}
		#endregion

		#region Implementation of IUpdateClntFormShowClntGrpDomain
		/// <summary>
		/// Loads the id and name of groups whose DELFLAG is 0 into a new table returned by GetDir,
		/// passing quantity alongside the command.
		/// </summary>
		void IUpdateClntFormShowClntGrpDomain.LoadNotDeletedData(int quantity)
		{
			string message = string.Format("LoadNotDeletedData({0})", 
				quantity.ToString());

			Log.Write(message, Log.MessageType.Trace,this);

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(this.DomainResourceManager.GetString(5000));

				string columns = string.Format("{0},{1}",
					ClntGrpClntGrpIdColumnName,
					ClntGrpClntGrpNameColumnName);

				string filter = string.Format("{0} = 0",
					ClntGrpDelflagColumnName);

				// The format never references index {0}, so quantity reaches GetDir only as its
				// second argument. The text comes out as SELECT <id>,<name> FROM <table> WHERE
				// <delflag> = 0.
				string command = string.Format("SELECT {1} FROM {2} WHERE {3}", 
					quantity.ToString(),
					columns,
					ClntGrpTableName,
					filter);

				// Clearing before the swap empties the old table, so a caller still holding it
				// from Source sees no rows. If GetDir throws, the field keeps this cleared table.
				clntGrpTable.Clear();
				clntGrpTable = dbManager.GetDir(command, quantity);
				// Gives the returned table the ClntGrpTableName name, whatever name GetDir gave
				// it.
				clntGrpTable.TableName = this.ClntGrpTableName;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		
		DataTable IUpdateClntFormShowClntGrpDomain.Source
		{
			get 
			{
				return this.clntGrpTable; 
			}
		}

		string IUpdateClntFormShowClntGrpDomain.ClntGrpIdColumnName
		{
			get { return this.ClntGrpClntGrpIdColumnName; }
		}

		string IUpdateClntFormShowClntGrpDomain.ClntGrpNameColumnName
		{
			get { return this.ClntGrpClntGrpNameColumnName; }
		}
		#endregion

		/// <summary>
		/// Empties the current table but keeps the same instance.
		/// </summary>
		public override void ClearSource()
		{
			clntGrpTable.Clear();

		}

		/// <summary>
		/// Nothing to clear here, because the group list lives in clntGrpTable, not in mainDataSet.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}
	}
	#endregion

	#region Company

	/// <summary>
	/// Summary description for UpdateClntFormCompanyChildDomain.
	/// </summary>
	internal class UpdateClntFormCompanyChildDomain : ChildBaseDamain, IUpdateClntFormShowCompanyDomain, IUpdateClntFormCompanyDomain
	{
		private DataTable companyTable; 
		private DBManager dbManager;

		public UpdateClntFormCompanyChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			companyTable = new DataTable(this.CompanyTableName);
		}

		#region Implementation of IUpdateClntFormCompanyDomain
		IUpdateClntFormShowCompanyDomain IUpdateClntFormCompanyDomain.IShowDomain
		{
			get
			{
				return this; 
			}
		}
		#endregion

		#region Implementation of IUpdateClntFormShowCompanyDomain
		/// <summary>
		/// Same pattern as the group load, but for companies whose DELFLAG is 0, with the tax
		/// identification column as a third selected column.
		/// </summary>
		void IUpdateClntFormShowCompanyDomain.LoadNotDeletedData(int quantity)
		{
			string message = string.Format("LoadNotDeletedData({0})", 
				quantity.ToString());

			Log.Write(message, Log.MessageType.Trace,this);

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(this.DomainResourceManager.GetString(5025));

				string columns = string.Format("{0},{1},{2}",
					CompanyCompanyIdColumnName,
					CompanyCompanyNameColumnName,
					CompanyTaxIdentNumColumnName);

				string filter = string.Format("{0} = 0",
					CompanyDelflagColumnName);

				string command = string.Format("SELECT {1} FROM {2} WHERE {3}", 
					quantity.ToString(),
					columns,
					CompanyTableName,
					filter);

				// As in the group domain, the old table is emptied before the new one replaces it,
				// so earlier Source readers see no rows.
				companyTable.Clear();
				companyTable = dbManager.GetDir(command, quantity);

				companyTable.TableName = this.CompanyTableName;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		
		DataTable IUpdateClntFormShowCompanyDomain.Source
		{
			get 
			{
				return this.companyTable; 
			}
		}

		string IUpdateClntFormShowCompanyDomain.CompanyIdColumnName { get { return this.CompanyCompanyIdColumnName; } }
		string IUpdateClntFormShowCompanyDomain.CompanyNameColumnName { get { return this.CompanyCompanyNameColumnName; } }
		string IUpdateClntFormShowCompanyDomain.CompanyTaxIdentNumColumnName { get { return this.CompanyTaxIdentNumColumnName; } }
		
		#endregion

		public override void ClearSource()
		{
			companyTable.Clear();
		}

		/// <summary>
		/// The company list lives only in companyTable, so the shared dataset has nothing to clear.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}
	}
	#endregion

	#region EXBARC Form

	#region Parent

	/// <summary>
	/// Summary description for ExBarcFormParentDomain.
	/// </summary>
	internal class ExBarcFormParentDomain : ParentBaseDamain, IExBarcFormDomain
	{
		private ExBarcFormExBarcChildDomain exBarcChildDomain;
		private UpdateExBarcFormParentDomain updateExBarcFormParentDomain;

		/// <summary>
		/// Both children are supplied from outside, so the same UpdateExBarcFormParentDomain
		/// instance can be shared with whoever built it.
		/// </summary>
		public ExBarcFormParentDomain(ExBarcFormExBarcChildDomain exBarcChildDomain, UpdateExBarcFormParentDomain updateExBarcFormParentDomain)
		{
			this.exBarcChildDomain = exBarcChildDomain;
			this.updateExBarcFormParentDomain = updateExBarcFormParentDomain;
		}

		#region Implementation of IExBarcFormDomain
		IExBarcFormExBarcDomain IExBarcFormDomain.IExBarcDomain
		{
			get
			{
				return this.exBarcChildDomain; 
			}
		}

		IUpdateExBarcFormDomain IExBarcFormDomain.IUpdateExBarcFormDomain
		{
			get
			{
				return this.updateExBarcFormParentDomain;
			}
		}
		#endregion

		#region Clearing
		/// <summary>
		/// Clearing reaches both this form's child and the update form's parent, so clearing this
		/// form also clears the update form's domains.
		/// </summary>
		protected override void ClearDomainSources()
		{
			exBarcChildDomain.ClearSource();
			updateExBarcFormParentDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			exBarcChildDomain.ClearUsedMainDataSetTables();
			updateExBarcFormParentDomain.ClearUsedMainDataSetTables();
		}

		#endregion

		#region Implementation of ISource
		/// <summary>
		/// These public methods only expose the protected clearing methods above.
		/// </summary>
		public void ClearSource()
		{
			this.ClearDomainSources();
		}

		public void ClearUsedMainDataSetTables()
		{
			this.ClearDomainsUsedMainDataSetTables();
		}
		#endregion

	}
	#endregion

	#region Child

	/// <summary>
	/// Summary description for ExBarcFormExBarcChildDomain.
	/// </summary>
	internal class ExBarcFormExBarcChildDomain : ChildBaseDamain, IExBarcFormExBarcDomain, IExBarcFormShowExBarcDomain, IExBarcFormDeleteExBarcDomain
	{
		private DBManager dbManager;
		private string message;

		public ExBarcFormExBarcChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
		}

		#region Implementation of IExBarcFormExBarcDomain
		IExBarcFormShowExBarcDomain IExBarcFormExBarcDomain.IShow
		{
			get
			{
				return this; 
			}
		}

		IExBarcFormDeleteExBarcDomain IExBarcFormExBarcDomain.IDelete
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region Implementation of IExBarcFormShowExBarcDomain
		/// <summary>
		/// Returns a live view over mainDataSet.EXBARC, limited to one pack and to rows that are
		/// not deleted: pack 7 gives &lt;pack column&gt; = 7 AND &lt;delflag column&gt; = 0. Rows
		/// added, edited or flagged later appear in or drop out of the view without a new call.
		/// </summary>
		DataView IExBarcFormShowExBarcDomain.GetExBarcSource(int packId)
		{
			message = string.Format("GetExBarcSource({0})", packId.ToString());
			Log.Write(message, Log.MessageType.Trace,this);
			
			DataView exBarcSource = new DataView(this.mainDataSet.EXBARC);

			exBarcSource.RowFilter = string.Format("{0} = {1} AND {2} = 0",
				this.ExbarcPackIdColumnName,
				packId.ToString(),
				this.ExbarcDelflagColumnName);

			return exBarcSource;
		}

		string IExBarcFormShowExBarcDomain.ExBarcBodyColumnName
		{
			get { return this.ExbarcExbarcBodyColumnName; }
		}

		string IExBarcFormShowExBarcDomain.ExBarcIdColumnName
		{
			get { return this.ExbarcExbarcIdColumnName; }
		}
		#endregion

		#region Implementation of IExBarcFormDeleteExBarcDomain
		void IExBarcFormDeleteExBarcDomain.DeleteExbarc(int exBarcId)
		{
			message = string.Format("DeleteExbarc({0})", exBarcId.ToString());
			Log.Write(message, Log.MessageType.Trace,this);

			// An id that is not in the dataset returns without a change.
			MainDataSet.EXBARCRow exbarcRow = this.mainDataSet.EXBARC.FindByEXBARCID(exBarcId);

			if(exbarcRow == null)
				return;
			
			// Calling Delete on a row added since the last AcceptChanges removes it from the table
			// at once. Other rows are only flagged with DELFLAG 1, which drops them from the view
			// GetExBarcSource returns.
			if(exbarcRow.RowState == DataRowState.Added)
			{
				exbarcRow.Delete();
			}
			else
			{
				// BeginEdit and EndEdit hold the change as a proposed value and commit it at
				// EndEdit.
				exbarcRow.BeginEdit();
				exbarcRow.DELFLAG = 1;
				exbarcRow.EndEdit();
			}

			

		}
		#endregion

		/// <summary>
		/// This child keeps no data of its own to clear.
		/// </summary>
		public override void ClearSource()
		{
		}
		
		/// <summary>
		/// Empties the shared EXBARC table, which UpdateExBarcFormExBarcChildDomain also reads and
		/// writes.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.EXBARC.Clear();
		}

	}
	#endregion

	#endregion

	#region Update EXBARC Form

	#region Parent

	/// <summary>
	/// Summary description for UpdateExBarcFormParentDomain.
	/// </summary>
	internal class UpdateExBarcFormParentDomain : ParentBaseDamain, IUpdateExBarcFormDomain
	{
		private UpdateExBarcFormExBarcChildDomain exBarcChildDomain;

		public UpdateExBarcFormParentDomain(UpdateExBarcFormExBarcChildDomain exBarcChildDomain)
		{
			this.exBarcChildDomain = exBarcChildDomain;
		}

		#region Implementation of IUpdateExBarcFormDomain
		IUpdateExBarcFormExBarcDomain IUpdateExBarcFormDomain.IExBarcDomain
		{
			get
			{
				return exBarcChildDomain; 
			}
		}
		#endregion

		#region Clearing
		/// <summary>
		/// Only one child exists here, so clearing passes straight to it.
		/// </summary>
		protected override void ClearDomainSources()
		{
			exBarcChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			exBarcChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion

		#region Implementation of ISource
		public void ClearSource()
		{
			this.ClearDomainSources();
		}

		public void ClearUsedMainDataSetTables()
		{
			this.ClearDomainsUsedMainDataSetTables();
		}
		#endregion
	}
	#endregion

	#region Child

	/// <summary>
	/// Summary description for UpdateExBarcFormExBarcChildDomain.
	/// </summary>
	internal class UpdateExBarcFormExBarcChildDomain : ChildBaseDamain, IUpdateExBarcFormExBarcDomain, IUpdateExBarcFormAddExBarcDomain, IUpdateExBarcFormModifyExBarcDomain
	{
		private DBManager dbManager;
		private string message;

		public UpdateExBarcFormExBarcChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
		}

		#region Implementation of IUpdateExBarcFormExBarcDomain
		/// <summary>
		/// Searches first among rows already in mainDataSet.EXBARC, then in the database, and
		/// returns the first match with ExBarcWasFound set. A row found only in the database is not
		/// merged into the dataset. Matches include rows flagged by DELFLAG, for which Delfalg
		/// comes back true.
		/// </summary>
		ExBarcInfo IUpdateExBarcFormExBarcDomain.GetExBarcInfo(string exBarcBody)
		{
			message = string.Format("GetExBarcInfo({0})", exBarcBody);
			Log.Write(message, Log.MessageType.Trace,this);

			ExBarcInfo exBarcInfo = new ExBarcInfo();

			exBarcInfo.ExBarcWasFound = false;

			// Doubles apostrophes as in GetClntInfo, so the body stays inside the quoted literal;
			// the same escaped text serves both searches.
			exBarcBody = exBarcBody.Replace("'","''");

			string filter = string.Format("{0} = '{1}'",
				this.ExbarcExbarcBodyColumnName,
				exBarcBody);
			
			// DataTable.Select looks at current row versions and skips rows marked Deleted. A row
			// removed by DeleteExbarc is therefore not found here, while one only flagged by
			// DELFLAG is.
			DataRow[] rows = this.mainDataSet.EXBARC.Select(filter);

			if(rows != null && rows.Length != 0)
			{
				MainDataSet.EXBARCRow row = (MainDataSet.EXBARCRow)rows[0];

				exBarcInfo.ExBarcWasFound = true;
				exBarcInfo.ExBarcId = row.EXBARCID;
				exBarcInfo.PackId = row.PACKID;
				exBarcInfo.ExBarcType = row.EXBARCTYPE;
				exBarcInfo.ExBarcBody = row.EXBARCBODY;
				exBarcInfo.Delfalg = row.DELFLAG == 1 ? true : false;

				return exBarcInfo;
			}

			// Rebuilds the same filter for the database query.
			filter = string.Format("{0} = '{1}'",this.ExbarcExbarcBodyColumnName,exBarcBody);

			DataTable dataTable = dbManager.GetDir(
				this.ExbarcTableName,
				filter, 
				"", 
				"",
				false);

			if(dataTable != null && dataTable.Rows.Count != 0)
			{
				DataRow row = dataTable.Rows[0];

				exBarcInfo.ExBarcWasFound = true;
				exBarcInfo.ExBarcId = (int)row[this.ExbarcExbarcIdColumnName];
				exBarcInfo.PackId = (int)row[this.ExbarcPackIdColumnName];
				exBarcInfo.ExBarcType = (string)row[this.ExbarcExbarcTypeColumnName];
				exBarcInfo.ExBarcBody = (string)row[this.ExbarcExbarcBodyColumnName];
				exBarcInfo.Delfalg = (short)row[this.ExbarcDelflagColumnName] == 1 ? true : false;

				return exBarcInfo;
			}
			else
			{
				return exBarcInfo;
			}
		}

		/// <summary>
		/// Looks only in mainDataSet and does not query the database, so an id that exists only in
		/// the database reports not found.
		/// </summary>
		ExBarcInfo IUpdateExBarcFormExBarcDomain.GetExBarcInfo(int exBarcId)
		{
			message = string.Format("GetExBarcInfo({0})", exBarcId.ToString());
			Log.Write(message, Log.MessageType.Trace,this);

			ExBarcInfo exBarcInfo = new ExBarcInfo();

			exBarcInfo.ExBarcWasFound = false;

			MainDataSet.EXBARCRow row = this.mainDataSet.EXBARC.FindByEXBARCID(exBarcId);
			
			if(row != null)
			{
				exBarcInfo.ExBarcWasFound = true;
				exBarcInfo.ExBarcId = row.EXBARCID;
				exBarcInfo.PackId = row.PACKID;
				exBarcInfo.ExBarcType = row.EXBARCTYPE;
				exBarcInfo.ExBarcBody = row.EXBARCBODY;
				exBarcInfo.Delfalg = row.DELFLAG == 1 ? true : false;

				return exBarcInfo;
			}
			else
			{
				return exBarcInfo;
			}
		}

		IUpdateExBarcFormAddExBarcDomain IUpdateExBarcFormExBarcDomain.IAdd
		{
			get
			{
				return this; 
			}
		}

		IUpdateExBarcFormModifyExBarcDomain IUpdateExBarcFormExBarcDomain.IModify
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region Implementation of IUpdateExBarcFormAddExBarcDomain
		/// <summary>
		/// Gives the caller a key to put into ExBarcInfo.ExBarcId before calling AddExBarc.
		/// </summary>
		int IUpdateExBarcFormAddExBarcDomain.GetLatestPrimaryKey()
		{
			Log.Write("GetLatestPrimaryKey()", Log.MessageType.Trace,this);

			return dbManager.GetLatestPrimatyKey(
				this.ExbarcTableName, 
				this.ExbarcExbarcIdColumnName);
		}

		/// <summary>
		/// The caller supplies the id, for example from GetLatestPrimaryKey. Adding an id that is
		/// already in EXBARC makes AddEXBARCRow throw. New rows start with update count 0.
		/// </summary>
		void IUpdateExBarcFormAddExBarcDomain.AddExBarc(ExBarcInfo exBarcInfo)
		{
			Log.Write("AddExBarc(ExBarcInfo)", Log.MessageType.Trace,this);

			this.mainDataSet.EXBARC.BeginInit();

			MainDataSet.EXBARCRow exBarcRow = this.mainDataSet.EXBARC.NewEXBARCRow();

			exBarcRow.EXBARCID = exBarcInfo.ExBarcId;
			exBarcRow.PACKID = exBarcInfo.PackId;
			exBarcRow.EXBARCTYPE = exBarcInfo.ExBarcType;
			exBarcRow.EXBARCBODY = exBarcInfo.ExBarcBody;
			exBarcRow.DELFLAG = exBarcInfo.Delfalg ? (short)1 : (short)0;
			exBarcRow.UPDATENUM = 0;
			
			this.mainDataSet.EXBARC.AddEXBARCRow(exBarcRow);

			this.mainDataSet.EXBARC.EndInit();
		}

		/// <summary>
		/// Changes only the type and body. PackId, DELFLAG and UPDATENUM keep their values, and an
		/// id that is not in the dataset is ignored without an error.
		/// </summary>
		void IUpdateExBarcFormModifyExBarcDomain.ModifyExBarc(ExBarcInfo exbarcInfo)
		{
			Log.Write("ModifyExBarc(ExBarcInfo)", Log.MessageType.Trace,this);
			
			MainDataSet.EXBARCRow exbarcRow  = this.mainDataSet.EXBARC.FindByEXBARCID(exbarcInfo.ExBarcId);

			if(exbarcRow == null)
				return;
			
			// The two column changes are committed together at EndEdit.
			exbarcRow.BeginEdit();
			exbarcRow.EXBARCTYPE = exbarcInfo.ExBarcType;
			exbarcRow.EXBARCBODY = exbarcInfo.ExBarcBody;
			exbarcRow.EndEdit();

		}
		#endregion

		public override void ClearSource()
		{
		}
		
		/// <summary>
		/// Empties the same shared EXBARC table that ExBarcFormExBarcChildDomain clears.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.EXBARC.Clear();
		}
	}
	#endregion

	#endregion

	#region Choose Unit

	#region Parent

	/// <summary>
	/// Summary description for ChooseUnitParentDomain.
	/// </summary>
	internal class ChooseUnitParentDomain : ParentBaseDamain, IChooseUnitFormDomain
	{
		private ChooseUnitChildDomain chooseUnitChildDomain;

		public ChooseUnitParentDomain(ChooseUnitChildDomain chooseUnitChildDomain)
		{
			this.chooseUnitChildDomain = chooseUnitChildDomain;
		}

		#region Implementation of IChooseUnitFormDomain

		IChooseUnitFormUnitDomain IChooseUnitFormDomain.IUnitDomain 
		{
			get
			{
				return chooseUnitChildDomain; 
			}
		}
		#endregion

		#region Clearing
		/// <summary>
		/// Clearing goes only to the unit child. This class has no public ClearSource or
		/// ClearUsedMainDataSetTables wrappers like the other parents.
		/// </summary>
		protected override void ClearDomainSources()
		{
			chooseUnitChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			chooseUnitChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
	#endregion

	#endregion
}
