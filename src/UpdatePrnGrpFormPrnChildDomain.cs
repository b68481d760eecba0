/*
 * Loads every PRN row that is not deleted (id, name and delflag) into a private table. It then
 * appends two Int32 columns, both defaulting to 0, that the form can set to mark whether a printer
 * is in the group now and whether it was before. The properties expose the table and all column
 * names. The cleanup hooks null the table and clear mainDataSet.PRN.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdatePrnGrpFormPrnChildDomain.
	/// </summary>
	internal class UpdatePrnGrpFormPrnChildDomain : ChildBaseDamain, IUpdatePrnGrpFormPrnDomain,			
		IUpdatePrnGrpFormShowPrnDomain
	{		
		private DBManager dbManager;
		private DataTable prnTable;
		/// <summary>
		/// These two columns exist only in prnTable, not in the database; they are added after each
		/// load.
		/// </summary>
		private string prnIsInPrnGrpColumnName;
		private string prnWasInPrnGrpColumnName;

		public UpdatePrnGrpFormPrnChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;			
			this.prnTable = null;			
			this.prnIsInPrnGrpColumnName = "PrnIsInPrnGrp";
			this.prnWasInPrnGrpColumnName = "PrnWasInPrnGrp";
		}

		#region IUpdatePrnGrpFormPrnDomain Members

		IUpdatePrnGrpFormShowPrnDomain IUpdatePrnGrpFormPrnDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdatePrnGrpFormShowPrnDomain Members

		void IUpdatePrnGrpFormShowPrnDomain.LoadNotDeletedRecords()
		{	
			Log.Write("LoadNotDeletedRecords()", Log.MessageType.Debug, this);		

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormLoadingPrnRecords));

				string columns = string.Format("{0},{1},{2}", 
					PrnPrnIdColumnName, PrnPrnNameColumnName, PrnDelflagColumnName);

				string where = string.Format("{0} = 0", PrnDelflagColumnName);

				string SQLString = string.Format("SELECT {0} FROM {1} WHERE {2}", columns, PrnTableName, where);
		
				// Each load replaces the earlier table; if the query throws, the previous table is
				// kept.
				this.prnTable = dbManager.GetDir(SQLString);
				this.prnTable.TableName = PrnTableName;				

				// create PrnIsInPrnGrp column
				DataColumn column = new DataColumn();
				// The column is added after the fill, so its DefaultValue of 0 is given to every
				// row already loaded, as AllowDBNull false requires.
				column.ReadOnly = false;
				column.ColumnName = this.prnIsInPrnGrpColumnName;
				column.DataType = System.Type.GetType("System.Int32");
				column.Unique = false;
				column.AllowDBNull = false;
				column.DefaultValue = 0;				
				this.prnTable.Columns.Add(column);

				// create PrnWasInPrnGrp column
				column = new DataColumn();
				column.ReadOnly = false;
				column.ColumnName = this.prnWasInPrnGrpColumnName;
				column.DataType = System.Type.GetType("System.Int32");
				column.Unique = false;
				column.AllowDBNull = false;
				column.DefaultValue = 0;				
				this.prnTable.Columns.Add(column);
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}		
		}

		DataTable IUpdatePrnGrpFormShowPrnDomain.Source
		{
			get
			{
				return this.prnTable;
			}
		}

		string IUpdatePrnGrpFormShowPrnDomain.PrnIdColumnName
		{
			get
			{
				return PrnPrnIdColumnName;
			}
		}

		string IUpdatePrnGrpFormShowPrnDomain.PrnNameColumnName
		{
			get
			{
				return PrnPrnNameColumnName;
			}
		}

		string IUpdatePrnGrpFormShowPrnDomain.PrnIsInPrnGrpColumnName
		{
			get
			{
				return this.prnIsInPrnGrpColumnName;
			}
		}

		string IUpdatePrnGrpFormShowPrnDomain.PrnWasInPrnGrpColumnName
		{
			get
			{
				return this.prnWasInPrnGrpColumnName;
			}
		}

		#endregion

		public override void ClearSource()
		{
			this.prnTable = null;
		}

		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.PRN.Clear();
		}
	}
}
