/*
 * Backs the number edit form with one object that serves as its lookup, show, add and modify
 * domains, since each of those properties returns this same instance. A lookup by name reads
 * straight from the database into a fresh result. Showing a record merges it into the shared data
 * set and copies it into the numbersInfo field that Source returns. Add and Modify work only on
 * the NUMBERS table of the shared data set and leave their rows pending there. Modify finds only
 * rows already merged or added, so LoadRecordIntoDataSet or Add has to come first.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Globals;
using Log=QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Описывает домен формы UpdateNumbersForm для работы с числами.
	/// </summary>
	internal class UpdateNumbersFormNumbersChildDomain : ChildBaseDamain,
		IUpdateNumbersFormShowNumbersDomain,IUpdateNumbersFormAddNumbersDomain,
		IUpdateNumbersFormModifyNumbersDomain,IUpdateNumbersFormNumbersDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Holds the result of the last LoadRecordIntoDataSet and is what Source returns; it starts
		/// with RecordWasFound false and is reused, not replaced, on each load.
		/// </summary>
		private NumbersInfo numbersInfo;

		public UpdateNumbersFormNumbersChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			:base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.numbersInfo = new NumbersInfo();
			numbersInfo.RecordWasFound = false;
		}

		#region Implementation of IUpdateNumbersFormNumbersDomain

		NumbersInfo IUpdateNumbersFormNumbersDomain.GetNumbersInfoByNumberName(string numberName)
		{
			string message = String.Format("GetNumbersInfoByNumberName({0})",
				numberName);
			Log.Write(message,Log.MessageType.Trace,this);

			// Doubles single quotes so the name fits inside the quoted SQL literal, for example
			// it's becomes it''s.
			numberName = numberName.Replace("'","''");

			DataTable numbersTable = null;
			NumbersInfo result = new NumbersInfo() ;
			try
			{
				// Получим таблицу с данными.

				string filter = String.Format("{0} = '{1}'",
					NumbersNumberNameColumnName, numberName);
				// Использум метод для загрузки данных.
				numbersTable = dbManager.GetDir(NumbersTableName, 
					filter, "", "", false);

				// Если ничего не загрузили, то и таблица не нужна.
				if( numbersTable == null || numbersTable.Rows.Count == 0 ||numbersTable.Rows[0] == null)
				{
					result.RecordWasFound = false;
				}
				else
				{
					// В таблице только одна строка - возьмем её и установим
					// результат(NumbersInfo).
					DataRow row = numbersTable.Rows[0];
					result.RecordWasFound = true;
					result.NumberId			=	(int)row[NumbersNumberIdColumnName];
					result.NumberName		=	(string)row[NumbersNumberNameColumnName];
					result.NumberValue	=	(decimal)row[NumbersNumberValueColumnName];
					// Only a stored value of 1 counts as deleted; 0 or any other value gives
					// false.
					result.Delflag = (short)row[NumbersDelflagColumnName] == 1 ? true:false;
				}
				// Exceptions are not logged in this method; they reach the caller after the
				// finally empties the loaded table.
				return result;
			}
			finally
			{
				if( numbersTable != null)
					numbersTable.Clear();
			}
		}

		#endregion

		#region Implementation of domains to calling from method IUpdateNumbersFormNumberDomain. These methods helps to gain doamins.
		
		IUpdateNumbersFormShowNumbersDomain IUpdateNumbersFormNumbersDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
		IUpdateNumbersFormAddNumbersDomain IUpdateNumbersFormNumbersDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateNumbersFormModifyNumbersDomain IUpdateNumbersFormNumbersDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region Implemenation of domain IUpdateNumbersFormShowNumbersDomain.
	
		void IUpdateNumbersFormShowNumbersDomain.LoadRecordIntoDataSet(int numberId)
		{
			
			string message = String.Format("LoadRecordIntoDataSet({0})",
				numberId.ToString());
			Log.Write(message,Log.MessageType.Trace,this);
			DataTable numbersTable = null;

			try
			{
				// Paired with UpdatingWasFinished in the finally, which is sent on every exit,
				// including the early return and an exception.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.UpdateNumbersForm_Domain_LoadingText_1));
				//Loading data...

				// Получим таблицу с данными.

				string filter = String.Format("{0} = {1}",
					NumbersNumberIdColumnName, numberId.ToString());

				numbersTable = dbManager.GetDir(NumbersTableName, filter, "", "", false);
				if( numbersTable == null || numbersTable.Rows.Count == 0)
				{
					return;
				}

				else
				{

					// Merging copies the row into the shared NUMBERS table, so Modify can later
					// find and edit it by id.
					mainDataSet.Merge(numbersTable);

					MainDataSet.NUMBERSRow numbersRow=mainDataSet.NUMBERS.FindByNUMBERID(numberId);


					numbersInfo.RecordWasFound = true;
					numbersInfo.NumberId		=	numbersRow.NUMBERID;
					numbersInfo.NumberName		=	numbersRow.NUMBERNAME;
					numbersInfo.NumberValue		=	numbersRow.NUMBERVALUE;
					numbersInfo.Delflag = numbersRow.DELFLAG == 1 ? true:false;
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
				if(numbersTable != null)
				{
					// The temporary table is only emptied; after the merge its row already lives
					// in the data set.
					numbersTable.Clear();
				}
			}
		}

		NumbersInfo IUpdateNumbersFormShowNumbersDomain.Source
		{
			get
			{
				return this.numbersInfo;
			}
		}

		#endregion

		#region Implemenation of domain IUpdateNumbersFormAddNumbersDomain.

		void IUpdateNumbersFormAddNumbersDomain.Add(string numberName, decimal numberValue)
		{
			string message = String.Format("Add({0},{1})",numberName,numberValue.ToString());
			Log.Write(message,Log.MessageType.Trace,this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.UpdateNumbersForm_Domain_AddingText_1));
				//Adding...

				// Получим следующий первичный ключ из базы данной.
				int numberId = dbManager.GetLatestPrimatyKey(NumbersTableName, NumbersNumberIdColumnName);

				// Добавим информацию в датасет. Потом можно будет
				// корретно сохранить данные. При закрытии данного диалога 
				// датасет очистится.
				MainDataSet.NUMBERSRow newRow = mainDataSet.NUMBERS.NewNUMBERSRow();
				// The id is taken from GetLatestPrimatyKey before the row exists, and the row
				// stays in the Added state in the shared data set until its changes are accepted
				// or rejected.
				newRow.NUMBERID		= numberId;
				newRow.NUMBERNAME	= numberName;
				newRow.NUMBERVALUE	= numberValue;
				newRow.DELFLAG		= 0;
				newRow.UPDATENUM	= 0;
				mainDataSet.NUMBERS.AddNUMBERSRow(newRow);
			}
			catch(Exception e)
			{
				// Необходимо отменить изменения в датасете.
				mainDataSet.RejectChanges();
				// RejectChanges above rolls back every pending change in the whole data set, not
				// just this row, before the error is logged and rethrown.
				Log.Write(e, this);
				throw;
			}
		}

		#endregion

		#region Implemenation of domain IUpdateNumbersFormModifyNumbersDomain.

		void IUpdateNumbersFormModifyNumbersDomain.Modify(int numberId, string numberName, decimal numberValue)
		{
			
			string message = String.Format("Modify({0},{1},{2})", 
				numberId.ToString(), numberName,numberValue.ToString());
			Log.Write(message,Log.MessageType.Trace,this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.UpdateNumbersForm_Domain_ModifyingText_1));
				//Modifing...

				MainDataSet.NUMBERSRow numbersRow=mainDataSet.NUMBERS.FindByNUMBERID(numberId);

				// An id that was never merged or added is ignored without an error.
				if(numbersRow != null)
				{
					numbersRow.NUMBERVALUE = numberValue;
					numbersRow.NUMBERNAME = numberName;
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
			// Only the found flag is reset; the other fields keep their old values.
			numbersInfo.RecordWasFound = false;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// Empties NUMBERS in the shared data set, dropping all its rows, including those
			// merged or added here, along with their pending changes.
			mainDataSet.NUMBERS.Clear();
		}
	}
}
