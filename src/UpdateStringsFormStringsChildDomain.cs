/*
 * Backs the string edit form with one object that serves as its lookup, show, add and modify
 * domains, since each of those properties returns this same instance. A lookup by name reads
 * straight from the database into a fresh result. Showing a record merges it into the shared data
 * set and copies it into the stringsInfo field that Source returns. Unlike numbers, the string
 * value may be NULL, and that state is carried over with SetStringValueNull. Add and Modify change
 * only the STRINGS table of the shared data set, and Modify finds only rows already merged or
 * added.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Globals;
using ModificationManager=QuaneRen.MP2003.SAManager.Domain.ModificationManager;
using Log=QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Описывает домен формы UpdateStringsForm для работы со строками.
	/// </summary>
	internal class UpdateStringsFormStringsChildDomain : ChildBaseDamain,
		IUpdateStringsFormShowStringsDomain,IUpdateStringsFormAddStringsDomain,
		IUpdateStringsFormModifyStringsDomain,IUpdateStringsFormStringsDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Holds the result of the last LoadRecordIntoDataSet and is what Source returns; it starts
		/// with RecordWasFound false and is reused on each load.
		/// </summary>
		private StringsInfo stringsInfo;

		public UpdateStringsFormStringsChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			:base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.stringsInfo = new StringsInfo();
			stringsInfo.RecordWasFound = false;
		}

		#region Implementation of IUpdateStringsFormStringsDomain

		StringsInfo IUpdateStringsFormStringsDomain.GetStringsInfoByStringName(string stringName)
		{
			string message = String.Format("GetStringsInfoByStringName({0})",
				stringName);
			Log.Write(message,Log.MessageType.Trace,this);

			// Doubles single quotes so the name fits inside the quoted SQL literal, for example
			// it's becomes it''s.
			stringName = stringName.Replace("'","''");

			DataTable stringsTable = null;
			StringsInfo result = new StringsInfo();
			try
			{
				// Получим таблицу с данными.

				string filter = String.Format("{0} = '{1}'",
					StringsStringNameColumnName, stringName);
				// Использум метод для загрузки данных.
				stringsTable = dbManager.GetDir(StringsTableName, 
					filter, "", "", false);

				// Если ничего не загрузили, то и таблица не нужна.
				if( stringsTable == null || stringsTable.Rows.Count == 0 ||stringsTable.Rows[0] == null)
				{
					result.RecordWasFound = false;
				}
				else
				{
					// В таблице только одна строка - возьмем её и установим
					// результат(StringsInfo).
					DataRow row = stringsTable.Rows[0];
					result.RecordWasFound = true;
					result.StringId			=	(int)row[StringsStringIdColumnName];
					result.StringName		=	(string)row[StringsStringNameColumnName];

					// A NULL value would fail the cast to string, so it is recorded with
					// SetStringValueNull instead of being read.
					if( row.IsNull(StringsStringValueColumnName))
					{
						result.SetStringValueNull();
					}
					else
					{
						result.StringValue	=	(string)row[StringsStringValueColumnName];
					}

					// Only a stored value of 1 counts as deleted; 0 or any other value gives
					// false.
					result.Delflag = (short)row[StringsDelflagColumnName] == 1 ? true:false;
				}
				// Exceptions are not logged in this method; they reach the caller after the
				// finally empties the loaded table.
				return result;
			}
			finally
			{
				if( stringsTable != null)
					stringsTable.Clear();
			}
		}

		#endregion

		#region Implementation of domains to calling from method IUpdateStringsFormStringDomain. These methods helps to gain doamins.
		
		IUpdateStringsFormShowStringsDomain IUpdateStringsFormStringsDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
		IUpdateStringsFormAddStringsDomain IUpdateStringsFormStringsDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateStringsFormModifyStringsDomain IUpdateStringsFormStringsDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region Implemenation of domain IUpdateStringsFormShowStringsDomain.
	
		void IUpdateStringsFormShowStringsDomain.LoadRecordIntoDataSet(int stringId)
		{
			
			string message = String.Format("LoadRecordIntoDataSet({0})",
				stringId.ToString());
			Log.Write(message,Log.MessageType.Trace,this);
			DataTable stringsTable = null;

			try
			{
				// Paired with UpdatingWasFinished in the finally, which is sent on every exit,
				// including the early return and an exception.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.UpdateStringsForm_Domain_LoadingText_1));//Loading data...

				// Получим таблицу с данными.

				string filter = String.Format("{0} = {1}",
					StringsStringIdColumnName, stringId.ToString());

				stringsTable = dbManager.GetDir(StringsTableName, filter, "", "", false);
				if( stringsTable == null || stringsTable.Rows.Count == 0)
				{
					return;
				}

				else
				{

					// Merging copies the row into the shared STRINGS table, so Modify can later
					// find and edit it by id.
					mainDataSet.Merge(stringsTable);

					MainDataSet.STRINGSRow stringsRow=mainDataSet.STRINGS.FindBySTRINGID(stringId);

					stringsInfo.RecordWasFound = true;
					stringsInfo.StringId		=	stringsRow.STRINGID;
					stringsInfo.StringName		=	stringsRow.STRINGNAME;

					// The typed STRINGVALUE property throws when its column is null, so the null
					// check has to come before reading it.
					if( stringsRow.IsSTRINGVALUENull())
					{
						stringsInfo.SetStringValueNull();
					}
					else
					{
						stringsInfo.StringValue		=	stringsRow.STRINGVALUE;
					}

					stringsInfo.Delflag = stringsRow.DELFLAG == 1 ? true:false;
				}
			}

			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}

			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
				if(stringsTable != null)
				{
					// The temporary table is only emptied; after the merge its row already lives
					// in the data set.
					stringsTable.Clear();
				}
			}
		}

		StringsInfo IUpdateStringsFormShowStringsDomain.Source
		{
			get
			{
				return this.stringsInfo;
			}
		}

		#endregion

		#region Implemenation of domain IUpdateStringsFormAddStringsDomain.

		void IUpdateStringsFormAddStringsDomain.Add(string stringName, string stringValue)
		{
			string message = String.Format("Add({0},{1})",stringName,stringValue);
			Log.Write(message,Log.MessageType.Trace,this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.UpdateStringsForm_Domain_AddingText_1));//Adding...

				// Получим следующий первичный ключ из базы данной.
				int stringId = dbManager.GetLatestPrimatyKey(StringsTableName, StringsStringIdColumnName);

				// Добавим информацию в датасет. Потом можно будет
				// корретно сохранить данные. При закрытии данного диалога 
				// датасет очистится.
				MainDataSet.STRINGSRow newRow = mainDataSet.STRINGS.NewSTRINGSRow();
				// The id is taken from GetLatestPrimatyKey before the row exists, and the row
				// stays in the Added state in the shared data set until its changes are accepted
				// or rejected.
				newRow.STRINGID		= stringId;
				newRow.STRINGNAME	= stringName;
				newRow.STRINGVALUE	= stringValue;
				// New strings start not deleted and with UPDATENUM at zero.
				newRow.DELFLAG		= 0;
				newRow.UPDATENUM	= 0;
				mainDataSet.STRINGS.AddSTRINGSRow(newRow);
			}
			catch(Exception e)
			{
				// Необходимо отменить изменения в датасете.
				mainDataSet.RejectChanges();
				// RejectChanges above rolls back every pending change in the whole data set, not
				// only this row, before the error is logged and rethrown.
				Log.Write(e, this);
				throw;
			}
		}

		#endregion

		#region Implemenation of domain IUpdateStringsFormModifyStringsDomain.

		void IUpdateStringsFormModifyStringsDomain.Modify(int stringId, string stringName, string stringValue)
		{
			
			string message = String.Format("Modify({0},{1},{2})", 
				stringId.ToString(), stringName,stringValue);
			Log.Write(message,Log.MessageType.Trace,this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.UpdateStringsForm_Domain_ModifyingText_1));//Modifing...

				MainDataSet.STRINGSRow stringsRow=mainDataSet.STRINGS.FindBySTRINGID(stringId);

				// An id that was never merged or added is ignored without an error.
				if(stringsRow != null)
				{
					stringsRow.STRINGNAME = stringName;
					stringsRow.STRINGVALUE = stringValue;
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		#endregion

		

		public override void ClearSource()
		{
			// Only the found flag is reset; the id, name, value and deletion flag keep their old
			// values.
			stringsInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// Empties STRINGS in the shared data set, dropping all its rows, including those
			// merged or added here, along with their pending changes.
			mainDataSet.STRINGS.Clear();
		}
	}
}
