/*
 * Provides the data access behind two forms. The first edits one client group, together with its
 * links to sareas and the discount, bonus and sarea lists it picks from. The second lists and
 * edits tax groups. Each object reads rows through DBManager and either keeps them in its own
 * DataTable (the lookup lists) or merges them into the shared MainDataSet, where Add, Modify,
 * Restore and Delete then change rows in memory only. Every object returns itself from its facet
 * properties (IShowDomain, IAddDomain and so on), so all facets of one object share its fields.
 * Loads bracket their work with UpdatingWasStarted and UpdatingWasFinished events, the second sent
 * from finally, and each caught exception is logged and rethrown.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{

	#region   ==== ДОМЕНЫ для формы «Группы клиентов» (UpdateClntGrpFormParent)  ====

	#region   ---- ДОМЕН группы UpdateClntGrpFormClntGrpChildDomain ----

	/// <summary>
	/// Дочерний домен группы <c>UpdateClntGrpFormClntGrpChildDomain</c> -
	/// реализует доступ к группе клиентов формы "Группы клиентов" ("Клиенты\Группы клиентов\...\Группы клиентов").
	/// </summary>
	internal class UpdateClntGrpFormClntGrpChildDomain : ChildBaseDamain, 
		IUpdateClntGrpFormModifyClntGrpDomain, IUpdateClntGrpFormAddClntGrpDomain,
		IUpdateClntGrpFormRestoreClntGrpDomain, IUpdateClntGrpFormShowClntGrpDomain,
		IUpdateClntGrpFormClntGrpDomain
	{
	
		#region   .... Поля ....

		/// <summary>
		/// Used here only for reads; the edits made by Add, Modify and Restore go to mainDataSet,
		/// which comes from the base class.
		/// </summary>
		private DBManager dbManager;
		/// <summary>
		/// The one ClntGrpInfo that Source exposes. Only LoadDataIntoDataSet fills it and
		/// ClearSource resets its found flag; GetClntGrpInfo returns a separate object and leaves
		/// this one untouched.
		/// </summary>
		private ClntGrpInfo clntGrpInfo;
		/// <summary>
		/// Scratch text for log messages, overwritten by each method that logs.
		/// </summary>
		private string message;
	
		#endregion   .... Поля ....

		#region   .... Конструкторы ....
	
		/// <summary>
		/// Инициализирует новый экземпляр класса <c>UpdateClntGrpFormClntGrpChildDomain</c>.
		/// </summary>
		/// <param name="dbManager">Менеджер базы данных(DBManager).</param>
		/// <param name="mainDataSet">главный набор данных(MainDataSet).</param>
		public UpdateClntGrpFormClntGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet)
		:base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Created once and reused: later loads overwrite its fields in place rather than
			// replacing the object, so a caller holding Source sees the updates.
			clntGrpInfo    = new ClntGrpInfo();
			// признак отсутствия записи в источнике данных:
			clntGrpInfo.RecordWasFound = false;
		}
			
		#endregion   .... Конструкторы ....
			
		#region   .... Реализация интерфейса IUpdateClntGrpFormClntGrpDomain ....

		/// <summary>
		/// Looks up a group by exact name directly in the database, not in mainDataSet, and returns
		/// a new ClntGrpInfo; if several rows match, only the first returned row is used.
		/// </summary>
		ClntGrpInfo IUpdateClntGrpFormClntGrpDomain.GetClntGrpInfo(string clntGrpName)
		{

			message = String.Format("GetClntGrpInfo({0})", clntGrpName);
			Log.Write(message, Log.MessageType.Event, this);

			DataTable t = null;
			// Doubles each apostrophe so the name can sit inside the quoted SQL literal: a'b
			// becomes a''b. A null name throws NullReferenceException here, before the try, so the
			// catch does not log it.
			clntGrpName = clntGrpName.Replace("'", "''");
			try
			{
				string param  = String.Format("{0} = '{1}'",
					ClntGrpClntGrpNameColumnName, clntGrpName);

				t = dbManager.GetDir(ClntGrpTableName, param, "", "", false);

				// This local shadows the field of the same name, so the shared Source object is
				// not changed by this method.
				ClntGrpInfo clntGrpInfo = new ClntGrpInfo();
				// A null result and an empty result are both treated as "not found".
				if (t != null && t.Rows.Count != 0)
				{
					DataRow row = t.Rows[0];
					clntGrpInfo.RecordWasFound = true;
					clntGrpInfo.ClntGrpId      = (int)row[ClntGrpClntGrpIdColumnName];
					clntGrpInfo.ClntGrpName    = (string)row[ClntGrpClntGrpNameColumnName];
					// DISCID and BONUSID may be DBNull; they are mapped to the info's explicit
					// null state instead of being unboxed, since unboxing DBNull to int throws.
					if (row.IsNull(ClntGrpDiscIdColumnName))
					{	clntGrpInfo.SetDiscIdNull();	}
					else
					{	clntGrpInfo.DiscId = (int)row[ClntGrpDiscIdColumnName];	}
					if (row.IsNull(ClntGrpBonusIdColumnName))
					{	clntGrpInfo.SetBonusIdNull();	}
					else
					{	clntGrpInfo.BonusId = (int)row[ClntGrpBonusIdColumnName];	}
					// Flags are stored as short and only 1 counts as true, so 0 or any other value
					// such as 2 gives false. The unboxing casts need the columns to be exactly int
					// or short; another type throws InvalidCastException, which is logged and
					// rethrown.
					clntGrpInfo.ClntGrpManual = (short)row[ClntGrpClntGrpManualColumnName] == 1;
					// The stored int is cast to ClntGrpType without a range check, so a number
					// with no enum member becomes an unnamed enum value.
					clntGrpInfo.ClntGrpType   = (ClntGrpType)(int)row[ClntGrpTypeColumnName];
					clntGrpInfo.Delflag       = (short)row[ClntGrpDelflagColumnName] == 1;
				}
				else
				{	clntGrpInfo.RecordWasFound = false;	}

				// The finally block still runs after this return and empties t; the returned info
				// already holds its own field values.
				return clntGrpInfo;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{   if (t != null) {	t.Clear();	}	}
		}

		/// <summary>
		/// Returns whatever GetLatestPrimatyKey reports for the group id column. Nothing is
		/// reserved here; Add later uses whichever id the caller puts into the info.
		/// </summary>
		int IUpdateClntGrpFormClntGrpDomain.GetNewClntGrpId()
		{
			return dbManager.GetLatestPrimatyKey(ClntGrpTableName, ClntGrpClntGrpIdColumnName);
		}
			
		/// <summary>
		/// Each facet property returns this same object, so Show, Add, Modify and Restore are one
		/// instance sharing clntGrpInfo.
		/// </summary>
		IUpdateClntGrpFormShowClntGrpDomain IUpdateClntGrpFormClntGrpDomain.IShowDomain
		{	get {  return this;  }	}

		IUpdateClntGrpFormAddClntGrpDomain IUpdateClntGrpFormClntGrpDomain.IAddDomain
		{	get {  return this;  }	}
		
		IUpdateClntGrpFormModifyClntGrpDomain IUpdateClntGrpFormClntGrpDomain.IModifyDomain
		{	get {  return this;  }	}
		
		IUpdateClntGrpFormRestoreClntGrpDomain IUpdateClntGrpFormClntGrpDomain.IRestoreDomain
		{	get {  return this;  }	}

		#endregion   .... Реализация интерфейса IUpdateClntGrpFormClntGrpDomain ....
			
		#region   .... Реализация интерфейса IUpdateClntGrpFormShowClntGrpDomain ....

		/// <summary>
		/// Loads one group by id into mainDataSet, then refreshes the shared clntGrpInfo from the
		/// row found there after the merge. Source therefore mirrors the data set's row, which may
		/// already hold earlier merged or edited values.
		/// </summary>
		void IUpdateClntGrpFormShowClntGrpDomain.LoadDataIntoDataSet(int clntGrpId)
		{
			message = String.Format("LoadDataIntoDataSet({0})", clntGrpId.ToString());
			Log.Write(message, Log.MessageType.Event, this);
			
			DataTable t = null;
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(3900));
				// select * from clntgrp where (clntgrpid = clntgrpId);
				string param  = String.Format("{0} = {1}",
					ClntGrpClntGrpIdColumnName, clntGrpId.ToString());
				// The int id is formatted straight into the SQL; for example, id 15 gives SELECT *
				// FROM <group table> WHERE <id column> = 15.
				string sqlSelect = String.Format("SELECT * FROM {0} WHERE {1}",
					ClntGrpTableName, param);
				
				t = dbManager.GetDir(sqlSelect);		
				// DataSet.Merge matches tables by name, so the result is given the CLNTGRP table
				// name before being merged into mainDataSet.
				t.TableName = ClntGrpTableName;
				mainDataSet.Merge(t);

				// обновление источника данных:
				MainDataSet.CLNTGRPRow row = mainDataSet.CLNTGRP.FindByCLNTGRPID(clntGrpId);
				// When the id is not found, only RecordWasFound is reset; the other fields keep
				// the values of the previous load.
				if (row != null)
				{
					clntGrpInfo.RecordWasFound = true;
					clntGrpInfo.ClntGrpId   = row.CLNTGRPID;
					clntGrpInfo.ClntGrpName = row.CLNTGRPNAME;
					if (row.IsDISCIDNull())
					{	clntGrpInfo.SetDiscIdNull();	}
					else
					{	clntGrpInfo.DiscId = row.DISCID;	}
					if (row.IsBONUSIDNull())
					{	clntGrpInfo.SetBonusIdNull();	}
					else
					{	clntGrpInfo.BonusId = row.BONUSID;	}
					// As in GetClntGrpInfo, only a stored 1 maps to true.
					clntGrpInfo.ClntGrpManual = row.CLNTGRPMANUAL == 1;
					clntGrpInfo.ClntGrpType   = (ClntGrpType)row.CLNTGRPTYPE;
					clntGrpInfo.Delflag       = row.DELFLAG == 1;
				}
				else
				{	clntGrpInfo.RecordWasFound = false;	}

			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// t is only the carrier of the query result; it is emptied once its rows have been
				// merged.
				if (t != null)
				{	t.Clear();	}
				// Sent from finally, so the interface gets the finished event even when the load
				// throws.
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
			
		/// <summary>
		/// Returns the live shared object, not a copy; later loads and ClearSource change what a
		/// holder of it sees.
		/// </summary>
		ClntGrpInfo IUpdateClntGrpFormShowClntGrpDomain.Source
		{
			get {  return clntGrpInfo;  }
		}
			
		/// <summary>
		/// The column-name properties let the interface bind to columns without knowing the
		/// constants.
		/// </summary>
		string IUpdateClntGrpFormShowClntGrpDomain.ClntGrpIdColumnName
		{	get {  return ClntGrpClntGrpIdColumnName;  }	}

		string IUpdateClntGrpFormShowClntGrpDomain.ClntGrpNameColumnName
		{	get {  return ClntGrpClntGrpNameColumnName;  }	}

		string IUpdateClntGrpFormShowClntGrpDomain.ClntGrpDiscIdColumnName
		{	get {  return ClntGrpDiscIdColumnName;  }	}

		string IUpdateClntGrpFormShowClntGrpDomain.DelflagColumnName
		{	get {  return ClntGrpDelflagColumnName;  }	}

		#endregion   .... Реализация интерфейса IUpdateClntGrpFormShowClntGrpDomain ....

		#region   .... Реализация интерфейса IUpdateClntGrpFormAddClntGrpDomain ....
			
		/// <summary>
		/// Builds a new CLNTGRP row from the info and adds it to mainDataSet only. The parameter
		/// shadows the clntGrpInfo field, so Source is not changed.
		/// </summary>
		void IUpdateClntGrpFormAddClntGrpDomain.Add(ClntGrpInfo clntGrpInfo)
		{
			Log.Write("Add(ClntGrpInfo)", Log.MessageType.Event, this);

			try
			{
				MainDataSet.CLNTGRPRow row = mainDataSet.CLNTGRP.NewCLNTGRPRow();
				row.CLNTGRPID = clntGrpInfo.ClntGrpId;
				row.CLNTGRPNAME = clntGrpInfo.ClntGrpName;
				if (clntGrpInfo.IsDiscIdNull)
				{	row.SetDISCIDNull();	}
				else
				{	row.DISCID = clntGrpInfo.DiscId;	}
				if (clntGrpInfo.IsBonusIdNull)
				{	row.SetBONUSIDNull();	}
				else
				{	row.BONUSID = clntGrpInfo.BonusId;	}
				row.CLNTGRPMANUAL = (short)(clntGrpInfo.ClntGrpManual? 1 : 0);
				row.CLNTGRPTYPE = (int)clntGrpInfo.ClntGrpType;
				// A new group always starts undeleted with update counter 0, whatever Delflag the
				// info carries.
				row.DELFLAG = 0;
				row.UPDATENUM = 0;
				// If a row with the same CLNTGRPID is already in the keyed table, this throws a
				// constraint exception, which is logged and rethrown.
				mainDataSet.CLNTGRP.AddCLNTGRPRow(row);
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		#endregion   .... Реализация интерфейса IUpdateClntGrpFormAddClntGrpDomain ....

		#region   .... Реализация интерфейса IUpdateClntGrpFormModifyClntGrpDomain ....
			
		/// <summary>
		/// Copies the editable fields onto the existing row with the same id; DELFLAG and UPDATENUM
		/// are left as they are.
		/// </summary>
		void IUpdateClntGrpFormModifyClntGrpDomain.Modify(ClntGrpInfo clntGrpInfo)
		{
			Log.Write("Modify(ClntGrpInfo)", Log.MessageType.Event, this);
			try
			{
				MainDataSet.CLNTGRPRow row = mainDataSet.CLNTGRP.FindByCLNTGRPID(clntGrpInfo.ClntGrpId);

				// The info event is sent before the lookup, so it appears even when no row matches
				// and nothing changes.
				SendInfoEventToInterface(DomainResourceManager.GetString(3901));
				// An id that is not loaded in mainDataSet is ignored without error.
				if (row != null)
				{
					row.CLNTGRPNAME = clntGrpInfo.ClntGrpName;
					if (clntGrpInfo.IsDiscIdNull)
					{	row.SetDISCIDNull();	}
					else
					{	row.DISCID = clntGrpInfo.DiscId;	}
					if (clntGrpInfo.IsBonusIdNull)
					{	row.SetBONUSIDNull();	}
					else
					{	row.BONUSID = clntGrpInfo.BonusId;	}
					row.CLNTGRPMANUAL = (short)(clntGrpInfo.ClntGrpManual? 1 : 0);
					row.CLNTGRPTYPE = (int)clntGrpInfo.ClntGrpType;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		#endregion   .... Реализация интерфейса IUpdateClntGrpFormModifyClntGrpDomain ....

		#region   .... Реализация интерфейса IUpdateClntGrpFormRestoreClntGrpDomain ....
			
		/// <summary>
		/// Does the same field copy as Modify but also clears DELFLAG, bringing back a soft-deleted
		/// group. It returns without any event when the id is not loaded.
		/// </summary>
		void IUpdateClntGrpFormRestoreClntGrpDomain.Restore(ClntGrpInfo clntGrpInfo)
		{
			Log.Write("Restore(ClntGrpInfo)", Log.MessageType.Event, this);
			try
			{
				MainDataSet.CLNTGRPRow row = mainDataSet.CLNTGRP.FindByCLNTGRPID(clntGrpInfo.ClntGrpId);
				if (row == null) {	return;	}

				row.CLNTGRPNAME = clntGrpInfo.ClntGrpName;
				if (clntGrpInfo.IsDiscIdNull)
				{	row.SetDISCIDNull();	}
				else
				{	row.DISCID = clntGrpInfo.DiscId;	}
				if (clntGrpInfo.IsBonusIdNull)
				{	row.SetBONUSIDNull();	}
				else
				{	row.BONUSID = clntGrpInfo.BonusId;	}
				row.CLNTGRPMANUAL = (short)(clntGrpInfo.ClntGrpManual? 1 : 0);
				row.CLNTGRPTYPE = (int)clntGrpInfo.ClntGrpType;
				row.DELFLAG = 0;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
	
		#endregion   .... Реализация интерфейса IUpdateClntGrpFormRestoreClntGrpDomain ....
		
		#region   .... Переопределенные методы класса ChildBaseDamain ....
		
		/// <summary>
		/// Only the found flag is reset; id, name and the other fields keep their old values until
		/// the next load.
		/// </summary>
		public override void ClearSource()
		{
			clntGrpInfo.RecordWasFound = false;
		}
			
		/// <summary>
		/// Drops every CLNTGRP row from the shared data set, including additions and edits made in
		/// memory.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CLNTGRP.Clear();
		}

		#endregion   .... Переопределенные методы класса ChildBaseDamain ....

	}

	#endregion   ---- ДОМЕН группы UpdateClntGrpFormClntGrpChildDomain ----

	#region   ---- ДОМЕН, использующийся буфером UpdateClntGrpFormDiscChildDomain ----

	/// <summary>
	/// Дочерний домен группы <c>UpdateClntGrpFormDiscChildDomain</c> -
	/// предоставляет буферу <c>UpdateClntGrpFormDiscChildBuffer</c> доступ к данным о коде списка скидок
	/// (Клиенты\Группы клиентов\...\Код списка скидок).
	/// </summary>
	internal class UpdateClntGrpFormDiscChildDomain : ChildBaseDamain, 
		IUpdateClntGrpFormShowDiscDomain, IUpdateClntGrpFormDiscDomain
	{
	
		#region   .... Поля ....
		/// <summary>
		/// Private list of non-deleted discounts. Each load replaces it with a new table, and it is
		/// never merged into mainDataSet, which is why ClearUsedMainDataSetTables does nothing
		/// here.
		/// </summary>
		private DataTable discTable;
		private DBManager dbManager;
		#endregion   .... Поля ....
		
		#region   .... Конструкторы ....
			
		/// <summary>
		/// Инициализирует новый экземпляр класса <c>UpdateClntGrpFormDiscChildDomain</c>.
		/// </summary>
		/// <param name="dbManager">Менеджер базы данных(<c>DBManager</c>).</param>
		/// <param name="mainDataSet">Главный набор данных(<c>MainDataSet</c>).</param>
		public UpdateClntGrpFormDiscChildDomain(DBManager dbManager, MainDataSet mainDataSet) 
			: base(mainDataSet)
		{	
			this.dbManager = dbManager;
			// Created as a named, empty table up front so that ClearSource and Source work before
			// the first load.
			this.discTable = new DataTable(DiscTableName);
		}
			
		#endregion   .... Конструкторы ....

		#region  ==== IUpdateClntGrpFormDiscDomain ====

		/// <summary>
		/// DataTable.Clone copies only the schema of mainDataSet.DISC, giving an empty table with
		/// the same columns.
		/// </summary>
		DataTable IUpdateClntGrpFormDiscDomain.Clone()
		{
			Log.Write("Clone()", Log.MessageType.Event, this);
			return mainDataSet.DISC.Clone();
		}
			
		IUpdateClntGrpFormShowDiscDomain IUpdateClntGrpFormDiscDomain.IShowDomain
		{	get {  return this;  }	}
		
		#endregion  ==== IUpdateClntGrpFormDiscDomain ====
			
		#region  ==== IUpdateClntGrpFormShowDiscDomain ====

		/// <summary>
		/// Reads the id and name of each discount whose delete flag is 0; the row limit goes to
		/// GetDir as a separate argument.
		/// </summary>
		void IUpdateClntGrpFormShowDiscDomain.LoadNotDeletedData(int quantity)
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Event, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(3950));
				// select top quantity discId,discName from disc where (delflag = 0);
				string columns  = String.Format("{0},{1}",
					DiscDiscIdColumnName, DiscDiscNameColumnName);
				string param  = String.Format("{0} = 0",
					DiscDelflagColumnName);
				
				string sqlSelect = String.Format("SELECT {1} FROM {2} WHERE {3}",
					quantity.ToString(), columns, DiscTableName, param);
				
				// The old table is emptied before the reference is replaced, so a caller still
				// holding the previous Source sees it empty rather than stale.
				discTable.Clear();
				discTable = dbManager.GetDir(sqlSelect, quantity);		
				// The table returned by GetDir is given the discount table name here.
				discTable.TableName = DiscTableName;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
			
		/// <summary>
		/// Returns the current instance; after the next load this property returns a different
		/// object.
		/// </summary>
		DataTable IUpdateClntGrpFormShowDiscDomain.Source
		{
			get {  return discTable;  }
		}
			
		string IUpdateClntGrpFormShowDiscDomain.DiscIdColumnName
		{	get {  return DiscDiscIdColumnName;  }	}

		string IUpdateClntGrpFormShowDiscDomain.DiscNameColumnName
		{	get {  return DiscDiscNameColumnName;  }	}
			
		#endregion  ==== IUpdateClntGrpFormShowDiscDomain ====

		#region   .... Переопределенные методы класса ChildBaseDamain ....
		
		/// <summary>
		/// Empties the list in place without replacing the instance.
		/// </summary>
		public override void ClearSource()
		{	discTable.Clear();	}

		public override void ClearUsedMainDataSetTables()
		{	}
		
		#endregion   .... Переопределенные методы класса ChildBaseDamain ....

	}
	#endregion   ---- ДОМЕН, использующийся буфером UpdateClntGrpFormDiscChildDomain ----

	#region   ---- ДОМЕН, использующийся буфером UpdateClntGrpFormBonusChildDomain ----

	/// <summary>
	/// Дочерний домен группы <c>UpdateClntGrpFormBonusChildDomain</c> -
	/// предоставляет буферу <c>UpdateClntGrpFormBonusChildBuffer</c> доступ к данным о коде списка супербонусов
	/// (Клиенты\Группы клиентов\...\Код списка супербонусов).
	/// </summary>
	internal class UpdateClntGrpFormBonusChildDomain : ChildBaseDamain, 
		IUpdateClntGrpFormShowBonusDomain, IUpdateClntGrpFormBonusDomain
	{
	
		#region   .... Поля ....
		/// <summary>
		/// Holds the bonus list loaded by LoadNotDeletedData. Each load replaces it with a new
		/// table, and it is not merged into mainDataSet.
		/// </summary>
		private DataTable discTable;
		private DBManager dbManager;
		#endregion   .... Поля ....
		
		#region   .... Конструкторы ....
			
		/// <summary>
		/// Инициализирует новый экземпляр класса <c>UpdateClntGrpFormBonusChildDomain</c>.
		/// </summary>
		/// <param name="dbManager">Менеджер базы данных(<c>DBManager</c>).</param>
		/// <param name="mainDataSet">Главный набор данных(<c>MainDataSet</c>).</param>
		public UpdateClntGrpFormBonusChildDomain(DBManager dbManager
						, MainDataSet mainDataSet) : base(mainDataSet)
		{	
			this.dbManager = dbManager;
			this.discTable = new DataTable(BonusTableName);
		}
			
		#endregion   .... Конструкторы ....

		#region  ==== IUpdateClntGrpFormBonusDomain ====

		DataTable IUpdateClntGrpFormBonusDomain.Clone()
		{
			Log.Write("Clone()", Log.MessageType.Event, this);
			// Schema-only copy of mainDataSet.BONUS, with no rows.
			return mainDataSet.BONUS.Clone();
		}
			
		IUpdateClntGrpFormShowBonusDomain IUpdateClntGrpFormBonusDomain.IShowDomain
		{	get {  return this;  }	}
		
		#endregion  ==== IUpdateClntGrpFormBonusDomain ====
			
		#region  ==== IUpdateClntGrpFormShowBonusDomain ====

		/// <summary>
		/// Follows the same flow as the discount list: the ids and names of non-deleted bonuses, a
		/// row limit passed to GetDir, and the old table cleared before it is replaced.
		/// </summary>
		void IUpdateClntGrpFormShowBonusDomain.LoadNotDeletedData(int quantity)
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Event, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(3951));
				// select top quantity bonusId,bonusName from bonus where (delflag = 0);
				string columns  = String.Format("{0},{1}",
					BonusBonusIdColumnName, BonusBonusNameColumnName);
				string param  = String.Format("{0} = 0",
					BonusDelflagColumnName);
				
				string sqlSelect = String.Format("SELECT {1} FROM {2} WHERE {3}",
					quantity.ToString(), columns, BonusTableName, param);
				
				discTable.Clear();
				discTable = dbManager.GetDir(sqlSelect, quantity);		
				discTable.TableName = BonusTableName;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
			
		/// <summary>
		/// Returns the instance from the latest load, or the empty table made by the constructor
		/// before any load.
		/// </summary>
		DataTable IUpdateClntGrpFormShowBonusDomain.Source
		{
			get {  return discTable;  }
		}
			
		string IUpdateClntGrpFormShowBonusDomain.BonusIdColumnName
		{	get {  return BonusBonusIdColumnName;  }	}

		string IUpdateClntGrpFormShowBonusDomain.BonusNameColumnName
		{	get {  return BonusBonusNameColumnName;  }	}
			
		#endregion  ==== IUpdateClntGrpFormShowBonusDomain ====

		#region   .... Переопределенные методы класса ChildBaseDamain ....
		
		/// <summary>
		/// Empties the bonus list in place; mainDataSet is not touched.
		/// </summary>
		public override void ClearSource()
		{	discTable.Clear();	}

		public override void ClearUsedMainDataSetTables()
		{	}
		
		#endregion   .... Переопределенные методы класса ChildBaseDamain ....

	}
	#endregion   ---- ДОМЕН, использующийся буфером UpdateClntGrpFormBonusChildDomain ----

	#region   ---- ДОМЕН группы UpdateClntGrpFormSareaClntGrpChildDomain ----

	/// <summary>
	/// Дочерний домен группы <c>UpdateClntGrpFormSareaClntGrpChildDomain</c> -
	/// реализует доступ к таблице sareaclntgrp ("Клиенты\Группы клиентов\...\SAREACLNTGRP").
	/// </summary>
	internal class UpdateClntGrpFormSareaClntGrpChildDomain : ChildBaseDamain, 
		IUpdateClntGrpFormAddSareaClntGrpDomain, IUpdateClntGrpFormDeleteSareaClntGrpDomain, 
		IUpdateClntGrpFormShowSareaClntGrpDomain, IUpdateClntGrpFormSareaClntGrpDomain 
	{
	
		#region   .... Поля ....

		/// <summary>
		/// Holds the link rows exactly as last loaded. Add and Delete change
		/// mainDataSet.SAREACLNTGRP instead, so this Source does not show their changes.
		/// </summary>
		private DataTable sareaClntGrpTable;
		private DBManager dbManager;
		private string message;
	
		#endregion   .... Поля ....

		#region   .... Конструкторы ....
	
		/// <summary>
		/// Инициализирует новый экземпляр класса <c>UpdateClntGrpFormSareaClntGrpChildDomain</c>.
		/// </summary>
		/// <param name="dbManager">Менеджер базы данных(DBManager).</param>
		/// <param name="mainDataSet">главный набор данных(MainDataSet).</param>
		public UpdateClntGrpFormSareaClntGrpChildDomain(DBManager dbManager
						, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.sareaClntGrpTable = new DataTable(SareaClntGrpTableName);
		}
			
		#endregion   .... Конструкторы ....

		#region   .... Реализация интерфейса IUpdateClntGrpFormShowSareaClntGrpDomain ....

		/// <summary>
		/// Loads every link row of one group, keeps them in sareaClntGrpTable and merges them into
		/// mainDataSet, where Add and Delete work on them.
		/// </summary>
		void IUpdateClntGrpFormShowSareaClntGrpDomain.LoadDataIntoDataSet(int clntGrpId)
		{
			message = String.Format("LoadDataIntoDataSet({0})", clntGrpId.ToString());
			Log.Write(message, Log.MessageType.Event, this);
			
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(4000));
				// select * from sareaclntgrp where (clntgrpid = clntgrpId);
				string param  = String.Format("{0} = {1}",
					SareaClntGrpClntGrpIdColumnName, clntGrpId.ToString());
				
				// The old table is emptied before the reference is replaced, so earlier holders of
				// Source see no stale rows.
				sareaClntGrpTable.Clear();
				sareaClntGrpTable = dbManager.GetDir(SareaClntGrpTableName, param, "", "", false);		
				// The filter is on the group id only, so rows already flagged deleted are merged
				// too.
				mainDataSet.Merge(sareaClntGrpTable);
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
			
		DataTable IUpdateClntGrpFormShowSareaClntGrpDomain.Source
		{
			get {  return sareaClntGrpTable;  }
		}
			
		string IUpdateClntGrpFormShowSareaClntGrpDomain.ClntGrpIdColumnName
			{	get {  return SareaClntGrpClntGrpIdColumnName;  }	}

		string IUpdateClntGrpFormShowSareaClntGrpDomain.DiscIdColumnName
			{	get {  return SareaClntGrpDiscIdColumnName;  }	}

		string IUpdateClntGrpFormShowSareaClntGrpDomain.BonusIdColumnName
			{	get {  return SareaClntGrpBonusIdColumnName;  }	}
			
		string IUpdateClntGrpFormShowSareaClntGrpDomain.SareaIdColumnName
			{	get {  return SareaClntGrpSareaIdColumnName;  }	}
			
		string IUpdateClntGrpFormShowSareaClntGrpDomain.DelflagColumnName
			{	get {  return SareaClntGrpDelflagColumnName;  }	}
			
		string IUpdateClntGrpFormShowSareaClntGrpDomain.UpdateNumColumnName
			{	get {  return SareaClntGrpUpdateNumColumnName;  }	}
			
		#endregion   .... Реализация интерфейса IUpdateClntGrpFormShowSareaClntGrpDomain ....

		#region   .... Реализация интерфейса IUpdateClntGrpFormAddSareaClntGrpDomain ....
			
		/// <summary>
		/// Adds or revives the link for the pair (sAreaId, clntGrpId). For example, Add(2, 5, null,
		/// 7) with no row for sarea 5 and group 2 creates one with DISCID null, BONUSID 7, DELFLAG
		/// 0 and UPDATENUM 0. Calling it again with discId 3 finds that row, sets DISCID 3 and
		/// BONUSID 7, and clears DELFLAG.
		/// </summary>
		void IUpdateClntGrpFormAddSareaClntGrpDomain.Add(int clntGrpId, int sAreaId, int? discId, int? bonusId)
		{
			// A null discId formats as an empty string in this message.
			message = String.Format("Add({0},{1},{2})", clntGrpId.ToString(), sAreaId.ToString(), discId.ToString());
			Log.Write(message, Log.MessageType.Event, this);
			try
			{
				// The lookup takes the sarea id first and the group id second.
				MainDataSet.SAREACLNTGRPRow searchingRow = mainDataSet.SAREACLNTGRP.FindBySAREAIDCLNTGRPID(sAreaId, clntGrpId);
				// если такая запись отсутствует, то добавляем ее
				if (searchingRow == null)
				{
					MainDataSet.SAREACLNTGRPRow row = mainDataSet.SAREACLNTGRP.NewSAREACLNTGRPRow();
					row.CLNTGRPID = clntGrpId;
					row.SAREAID = sAreaId;
					row.DELFLAG = 0;
					row.UPDATENUM = 0;
					if (discId == null)
					{	row.SetDISCIDNull();	}
					else
					{	row.DISCID = (int)discId;	}
					if (bonusId == null)
					{	row.SetBONUSIDNull();	}
					else
					{	row.BONUSID = (int)bonusId;	}
					mainDataSet.SAREACLNTGRP.AddSAREACLNTGRPRow(row);
				}
				// в противном случае устанавливаем в 0 флаг delflag
				else	
				{
					if (discId == null)
					{	searchingRow.SetDISCIDNull();	}
					else
					{	searchingRow.DISCID = (int)discId;	}
					if (bonusId == null)
					{	searchingRow.SetBONUSIDNull();	}
					else
					{	searchingRow.BONUSID = (int)bonusId;	}
					// An existing row keeps its UPDATENUM when it is revived.
					searchingRow.DELFLAG = 0;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		#endregion   .... Реализация интерфейса IUpdateClntGrpFormAddSareaClntGrpDomain ....

		#region   .... Реализация интерфейса IUpdateClntGrpFormDeleteSareaClntGrpDomain ....
			
		/// <summary>
		/// Soft delete: sets DELFLAG to 1 but keeps the row, so a later Add for the same pair
		/// revives it. A pair that is not loaded is ignored.
		/// </summary>
		void IUpdateClntGrpFormDeleteSareaClntGrpDomain.Delete(int clntGrpId, int sareaId)
		{
			message = String.Format("Delete({0},{1})", clntGrpId.ToString(), sareaId.ToString());
			Log.Write(message, Log.MessageType.Event, this);

			try
			{
				MainDataSet.SAREACLNTGRPRow row = mainDataSet.SAREACLNTGRP.FindBySAREAIDCLNTGRPID(sareaId, clntGrpId);
				if (row != null)
				{	row.DELFLAG = 1;	}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		#endregion   .... Реализация интерфейса IUpdateClntGrpFormDeleteSareaClntGrpDomain ....

		#region   ---- Реализация интерфейса IUpdateClntGrpFormSareaClntGrpDomain ----

		/// <summary>
		/// Schema-only copy of mainDataSet.SAREACLNTGRP, with no rows.
		/// </summary>
		DataTable IUpdateClntGrpFormSareaClntGrpDomain.Clone()
		{
			Log.Write("Clone()", Log.MessageType.Event, this);
			return mainDataSet.SAREACLNTGRP.Clone();
		}

		IUpdateClntGrpFormShowSareaClntGrpDomain IUpdateClntGrpFormSareaClntGrpDomain.IShowDomain
		{	get {  return this;  }	}
			
		IUpdateClntGrpFormAddSareaClntGrpDomain IUpdateClntGrpFormSareaClntGrpDomain.IAddDomain
		{	get {  return this;  }	}

		IUpdateClntGrpFormDeleteSareaClntGrpDomain IUpdateClntGrpFormSareaClntGrpDomain.IDeleteDomain
		{	get {  return this;  }	}
		
		#endregion   ---- Реализация интерфейса IUpdateClntGrpFormSareaClntGrpDomain ----

		#region   .... Переопределенные методы класса ChildBaseDamain ....
		
		/// <summary>
		/// Clears only the local table; the merged rows in mainDataSet are cleared separately by
		/// ClearUsedMainDataSetTables.
		/// </summary>
		public override void ClearSource()
		{	sareaClntGrpTable.Clear();	}
			
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.SAREACLNTGRP.Clear();
		}

		#endregion   .... Переопределенные методы класса ChildBaseDamain ....
	}

	#endregion   ---- ДОМЕН группы UpdateClntGrpFormSareaClntGrpChildDomain ----

	#region   ---- ДОМЕН, использующийся буфером SareaClntGrp.UpdateClntGrpFormSareaChildDomain ----
			
	/// <summary>
	/// Дочерний домен группы <c>UpdateClntGrpFormSareaChildDomain</c> -
	/// предоставляет буферу <c>UpdateClntGrpFormSareaChildBuffer</c> доступ к данным об идентификаторе
	/// в системе регистрации (Клиенты\Группы клиентов\...\Идентификатор в системе регистрации).
	/// </summary>
	internal class UpdateClntGrpFormSareaChildDomain : ChildBaseDamain, 
		IUpdateClntGrpFormShowSareaDomain, IUpdateClntGrpFormSareaDomain
	{
	
		#region   .... Поля ....
		/// <summary>
		/// List of non-deleted sareas, kept locally and never merged, so nothing in mainDataSet
		/// needs clearing.
		/// </summary>
		private DataTable sareaTable;
		private DBManager dbManager;
		#endregion   .... Поля ....
			
		#region   .... Конструкторы ....
			
		/// <summary>
		/// Инициализирует новый экземпляр класса <c>UpdateClntGrpFormSareaChildDomain</c>.
		/// </summary>
		/// <param name="dbManager">Менеджер базы данных(<c>DBManager</c>).</param>
		/// <param name="mainDataSet">Главный набор данных(<c>MainDataSet</c>).</param>
		public UpdateClntGrpFormSareaChildDomain(DBManager dbManager
						, MainDataSet mainDataSet): base(mainDataSet)
		{	
			this.dbManager = dbManager;
			this.sareaTable = new DataTable(SareaTableName);
		}
			
		#endregion   .... Конструкторы ....

		#region  ==== IUpdateClntGrpFormSareaDomain ====

		IUpdateClntGrpFormShowSareaDomain IUpdateClntGrpFormSareaDomain.IShowDomain
		{	get {  return this;  }	}
		
		#endregion  ==== IUpdateClntGrpFormSareaDomain ====
			
		#region  ==== IUpdateClntGrpFormShowSareaDomain ====

		/// <summary>
		/// Reads the id and name of each sarea whose delete flag is 0; unlike the discount and
		/// bonus lists, no row limit is passed.
		/// </summary>
		void IUpdateClntGrpFormShowSareaDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Event, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(4050));
				// select sareaId, sareaName from sarea where (delflag = 0);
				string columns  = String.Format("{0},{1}",
					SareaSareaIdColumnName, SareaSareaNameColumnName);
				string param  = String.Format("{0} = 0", SareaDelflagColumnName);
				
				string sqlSelect = String.Format("SELECT {0} FROM {1} WHERE {2}",
					columns, SareaTableName, param);
				
				// As in the other lists, the old table is emptied before GetDir's new table
				// replaces it.
				sareaTable.Clear();
				sareaTable = dbManager.GetDir(sqlSelect);		
				sareaTable.TableName = SareaTableName;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
			
		DataTable IUpdateClntGrpFormShowSareaDomain.Source
		{
			get {  return sareaTable;  }
		}
			
		string IUpdateClntGrpFormShowSareaDomain.SareaIdColumnName
		{	get {  return SareaSareaIdColumnName;  }	}

		string IUpdateClntGrpFormShowSareaDomain.SareaNameColumnName
		{	get {  return SareaSareaNameColumnName;  }	}
			
		#endregion  ==== IUpdateClntGrpFormShowSareaDomain ====

		#region   .... Переопределенные методы класса ChildBaseDamain ....
		
		/// <summary>
		/// Empties the sarea list in place.
		/// </summary>
		public override void ClearSource()
		{	sareaTable.Clear();	}

		public override void ClearUsedMainDataSetTables()
		{	}
		
		#endregion   .... Переопределенные методы класса ChildBaseDamain ....

	}
	#endregion   ---- ДОМЕН, использующийся буфером SareaClntGrp.UpdateClntGrpFormSareaChildDomain ----

	#endregion ==== ДОМЕНЫ для формы «Группы клиентов» (UpdateClntGrpFormParent)  ====

	#region   ==== ДОМЕНЫ для формы «Список налоговых групп» (TaxGrpFormParent)  ====

	#region   ---- родительский домен группы TaxGrpFormParent ----
	/// <summary>
	/// Родительский домен группы "<c>TaxGrpFormParent</c>" - реализует функциональность родительского
	/// контроллера интерфейса, выступая своеобразной оболочкой над его дочерними доменами.
	/// Используется контроллером для "Список налоговых групп".
	/// </summary>
	internal class TaxGrpFormParentDomain : ParentBaseDamain, ITaxGrpFormDomain
	{
		#region   .... Поля ....
		/// <summary>
		/// The only child; both clearing overrides of this parent forward to it.
		/// </summary>
		private TaxGrpFormTaxGrpChildDomain taxGrpChildDomain;
		#endregion   .... Поля ....
		#region   .... Конструктор ....
		/// <summary>
		/// Инициализирует новый экземпляр класса "<c>TaxGrpFormParentDomain</c>" - 
		/// родительского домена группы "<c>TaxGrpFormParent</c>". 
		/// </summary>
		/// <param name="taxGrpChildDomain">дочерний домен группы налоговых групп.</param>
		public TaxGrpFormParentDomain(TaxGrpFormTaxGrpChildDomain taxGrpChildDomain)
		{	this.taxGrpChildDomain = taxGrpChildDomain;	}
		#endregion   .... Конструктор ....

		#region   .... Реализация интерфейса ITaxGrpFormDomain ....
		/// <summary>
		/// Returns the child through its ITaxGrpFormTaxGrpDomain interface, giving the controller
		/// its facets and permissions.
		/// </summary>
		ITaxGrpFormTaxGrpDomain ITaxGrpFormDomain.ITaxGrpDomain
		{	get {  return taxGrpChildDomain;  }	}

		#endregion   .... Реализация интерфейса ITaxGrpFormDomain ....

		#region   .... Переопределенные методы класса ParentBaseDamain  ....
			
		/// <summary>
		/// The child's ClearSource empties mainDataSet.TAXGRP, so clearing sources here also clears
		/// that shared table.
		/// </summary>
		protected override void ClearDomainSources()
		{	taxGrpChildDomain.ClearSource(); }
			
		/// <summary>
		/// Forwards to a child method whose body is empty.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{	taxGrpChildDomain.ClearUsedMainDataSetTables();	}
			
		#endregion   .... Переопределенные методы класса ParentBaseDamain ....
	}
	#endregion   ---- родительский домен группы TaxGrpFormParent ----	

	#region   ---- дочерний домен группы TaxGrpFormTaxGrpChildDomain ----
				
	/// <summary>
	/// Дочерний домен группы "TaxGrpFormTaxGrpChildDomain" - реализует доступ к налоговым группам базы данных.
	/// Используется для формы "Список налоговых групп".
	/// </summary>
	internal class TaxGrpFormTaxGrpChildDomain : ChildBaseDamain, ITaxGrpFormTaxGrpDomain,
		ITaxGrpFormModifyTaxGrpDomain, ITaxGrpFormAddTaxGrpDomain, ITaxGrpFormShowTaxGrpDomain
	{

		#region   .... Поля ....
		private DBManager dbManager;
		/// <summary>
		/// Permission set for the TaxGrp object, built once from the current user's permissions and
		/// returned unchanged by IPermissions.
		/// </summary>
		private Permissions permissions;
		#endregion   .... Поля ....
		#region   .... Конструктор ....
		/// <summary>
		/// Инициализирует новый экземпляр класса "TaxGrpFormTaxGrpChildDomain" - дочерний домен группы "TaxGrpFormTaxGrpChildDomain".
		/// </summary>
		/// <param name="dbManager">Менеджер базы данных</param>
		/// <param name="mainDataSet">Главный набор данных</param>
		public TaxGrpFormTaxGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet, 
								ICurrentSAUserPermissionsDomain userPermissions) : base(mainDataSet)
		{	
			this.dbManager = dbManager;
			permissions = new Permissions(userPermissions, QuaneRen.MP2003.Globals.UserPermission.PermissionObject.TaxGrp);
		}
			
		#endregion   .... Конструктор ....
			
		#region   .... Реализация интерфейса ITaxGrpFormTaxGrpDomain    ....

		ITaxGrpFormShowTaxGrpDomain ITaxGrpFormTaxGrpDomain.IShowDomain
		{	get {	return this;	}	}

		ITaxGrpFormAddTaxGrpDomain ITaxGrpFormTaxGrpDomain.IAddDomain
		{	get {	return this;	}	}

		ITaxGrpFormModifyTaxGrpDomain ITaxGrpFormTaxGrpDomain.IModifyDomain
		{	get {	return this;	}	}

		IPermissions ITaxGrpFormTaxGrpDomain.IPermissions
		{	get {	return permissions;	}	}
		#endregion   .... Реализация интерфейса ITaxGrpFormTaxGrpDomain    ....

		#region   .... Реализация интерфейса ITaxGrpFormShowTaxGrpDomain    ....
		/// <summary>
		/// Reads the tax-group table with an empty filter string and merges it into mainDataSet. A
		/// null or empty result leaves mainDataSet as it was.
		/// </summary>
		void ITaxGrpFormShowTaxGrpDomain.LoadRecordsIntoDataSet()
		{
			Log.Write("LoadRecordsIntoDataSet()", Log.MessageType.Event, this);
			DataTable t = null;
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(5302));
				
				t = dbManager.GetDir(TaxGrpTableName, "", "", "", false);
				if (t != null && t.Rows.Count != 0)
				{	mainDataSet.Merge(t);	}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// t is emptied after the merge; the finished event is sent even when the load
				// throws.
				if (t != null)	{	t.Clear();	}
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// DataTable.Copy returns a new table with schema and rows on each get, so edits a caller
		/// makes to it never reach mainDataSet; changes must go through Add or Modify.
		/// </summary>
		DataTable ITaxGrpFormShowTaxGrpDomain.Source
		{
			get {	return mainDataSet.TAXGRP.Copy();	}
		}

		string ITaxGrpFormShowTaxGrpDomain.TaxGrpIdColumnName
		{	get {  return TaxGrpTaxGrpIdColumnName;  }	}

		string ITaxGrpFormShowTaxGrpDomain.TaxGrpNameColumnName
		{	get {  return TaxGrpTaxGrpNameColumnName;  }	}

		string ITaxGrpFormShowTaxGrpDomain.TaxGrpRateColumnName
		{	get {  return TaxGrpTaxGrpRateColumnName;  }	}

		string ITaxGrpFormShowTaxGrpDomain.TaxGrpTypeColumnName
		{	get {  return TaxGrpTaxGrpTypeColumnName;  }	}
		
		string ITaxGrpFormShowTaxGrpDomain.DelflagColumnName
		{	get {  return TaxGrpDelflagColumnName;  }	}
		
		#endregion   .... Реализация интерфейса ITaxGrpFormShowTaxGrpDomain    ....
			
		#region   .... Реализация интерфейса ITaxGrpFormModifyTaxGrpDomain ....

		/// <summary>
		/// Updates the row with the same id. Unlike the client-group Modify, it also sets DELFLAG
		/// from the info, so it can soft-delete or restore a group. An id not loaded in mainDataSet
		/// is ignored.
		/// </summary>
		void ITaxGrpFormModifyTaxGrpDomain.Modify(TaxGrpInfo taxGrpInfo)
		{
			Log.Write("Modify()", Log.MessageType.Event, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(5251));
				MainDataSet.TAXGRPRow row = mainDataSet.TAXGRP.FindByTAXGRPID(taxGrpInfo.TaxGrpId);
				if (row != null)
				{
					if (taxGrpInfo.IsTaxGrpNameNull)
					{	row.SetTAXGRPNAMENull();	}
					else
					{	row.TAXGRPNAME = taxGrpInfo.TaxGrpName;	}
					// If TaxGrpRate is fractional, Convert.ToInt32 rounds to the nearest integer
					// with halves going to the even one, so 12.5 gives 12 and 13.5 gives 14; a
					// value outside the int range throws OverflowException, which is logged and
					// rethrown.
					row.TAXGRPRATE = Convert.ToInt32(taxGrpInfo.TaxGrpRate);
					row.TAXGRPTYPE = taxGrpInfo.TaxGrpType;
					row.DELFLAG = (short)(taxGrpInfo.Delflag? 1 : 0);
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		#endregion   .... Реализация интерфейса ITaxGrpFormModifyTaxGrpDomain ....

		#region   .... Реализация интерфейса ITaxGrpFormAddTaxGrpDomain ....

		/// <summary>
		/// Adds a new row with update counter 0. DELFLAG comes from the info, so a group can be
		/// added already marked deleted, and an id already in the keyed table makes the add throw.
		/// </summary>
		void ITaxGrpFormAddTaxGrpDomain.Add(TaxGrpInfo taxGrpInfo)
		{
			Log.Write("Add()", Log.MessageType.Event, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(5252));
				MainDataSet.TAXGRPRow row = mainDataSet.TAXGRP.NewTAXGRPRow();
				row.TAXGRPID = taxGrpInfo.TaxGrpId;
				if (taxGrpInfo.IsTaxGrpNameNull)
				{	row.SetTAXGRPNAMENull();	}
				else
				{	row.TAXGRPNAME = taxGrpInfo.TaxGrpName;	}
				row.TAXGRPRATE = Convert.ToInt32(taxGrpInfo.TaxGrpRate);
				row.TAXGRPTYPE = taxGrpInfo.TaxGrpType;
				row.DELFLAG = (short)(taxGrpInfo.Delflag? 1 : 0);
				row.UPDATENUM = 0;
				mainDataSet.TAXGRP.AddTAXGRPRow(row);
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		#endregion   .... Реализация интерфейса ITaxGrpFormAddTaxGrpDomain ....

		#region   .... Переопределенные методы класса ChildBaseDamain ....
			
		/// <summary>
		/// Here the source is the shared TAXGRP table itself, so clearing the source empties
		/// mainDataSet.TAXGRP.
		/// </summary>
		public override void ClearSource()
		{	mainDataSet.TAXGRP.Clear();	}
			
		/// <summary>
		/// Nothing more to clear, since ClearSource already empties the only table this domain
		/// uses.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{	}
			
		#endregion   .... Переопределенные методы класса ChildBaseDamain ....
	}

	#endregion   ---- дочерний домен группы TaxGrpFormTaxGrpChildDomain ----

	#endregion ==== ДОМЕНЫ для формы «Список налоговых групп» (TaxGrpFormParent)  ====
}
