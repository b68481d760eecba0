/*
 * Reads and edits one external group record. GetExtGrpInfo looks up a group by name within a sarea
 * and returns a new ExtGrpInfo or null, without touching mainDataSet. LoadRecordIntoDataSet merges
 * a group's row into mainDataSet and caches its values for Source. Modify and Restore then edit
 * that merged row, so they need it loaded first, while Add builds a new row. Restore also pulls in
 * the group's chain of parents and clears the deleted flag on every EXTGRP row, and all edits stay
 * pending in mainDataSet.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// This is inner child Container Domain class for update external group form
	/// </summary>
	internal class UpdateExtGrpFormExtGrpChildDomain : ChildBaseDamain, IUpdateExtGrpFormExtGrpDomain,
		IUpdateExtGrpFormUpdateExtGrpDomain, IUpdateExtGrpFormShowExtGrpDomain
	{
		private DBManager dbManager;

		private ExtGrpInfo extGrpInfo;
		/// <summary>
		/// Scratch text for log messages, overwritten by each method that logs.
		/// </summary>
		private string message;
		

		public UpdateExtGrpFormExtGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.extGrpInfo = null;
		}

		#region IUpdateExtGrpFormExtGrpDomain Members

		ExtGrpInfo IUpdateExtGrpFormExtGrpDomain.GetExtGrpInfo(string extGrpName, int sareaId)
		{
			message = string.Format("GetExtGrpInfo({0})", extGrpName);
			Log.Write(message, Log.MessageType.Info, this);

			DataTable table = null;

			// экранирование кавычек (они должны быть в строковых литералах)
			extGrpName = extGrpName.Replace("'", "''");

			try
			{
				// Получить со склада Внешнюю группу с указанным именем
				string whereClause = string.Format("{0} = '{1}' AND {2}={3}",
					this.ExtGrpExtGrpNameColumnName,
					extGrpName,
					this.ExtGrpSareaIdColumnName,
					sareaId);
				// Single quotes were doubled above (a'b becomes a''b) so the name can sit inside
				// the quoted literal; sareaId is an int and goes in as digits.
				table = dbManager.GetDir(ExtGrpTableName, whereClause, "", "", false);
				table.TableName = ExtGrpTableName;

				ExtGrpInfo result = null;
        
				// No match returns null, and with several matches only the first row is used. A
				// null parent id or picture maps to null, and Delflag is true only for the Deleted
				// state.
				if (table != null && table.Rows.Count != 0)
				{
					result = new ExtGrpInfo();
            
					DataRow extGrp = table.Rows[0];
					result.ExtGrpId = (int)extGrp[ExtGrpExtGrpIdColumnName];
					result.SareaId = (int) extGrp[this.ExtGrpSareaIdColumnName];
					if (extGrp.IsNull(ExtGrpParentExtGrpIdColumnName))
					{
						result.ParentExtGrpId = null;
					}
					else
					{
						result.ParentExtGrpId = (int)extGrp[ExtGrpParentExtGrpIdColumnName];
					}
					result.ExtGrpName =  (string)extGrp[ExtGrpExtGrpNameColumnName];
					if (extGrp.IsNull(ExtGrpExtGrpPictureColumnName))
					{
						result.ExtGrpPicture = null;
					}
					else
					{
						result.ExtGrpPicture = (byte[])extGrp[ExtGrpExtGrpPictureColumnName];
					}
					result.Delflag = (short)extGrp[ExtGrpDelflagColumnName] ==
						(short)DeletedState.Deleted ? true : false;
				}

				return result;
			}		
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				table = null;
			}
		}

		IUpdateExtGrpFormShowExtGrpDomain IUpdateExtGrpFormExtGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateExtGrpFormUpdateExtGrpDomain IUpdateExtGrpFormExtGrpDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdateExtGrpFormShowExtGrpDomain Members

		void  IUpdateExtGrpFormShowExtGrpDomain.LoadRecordIntoDataSet(int extGrpId)
		{
			message = string.Format("LoadRecordIntoDataSet({0})", extGrpId.ToString());
			Log.Write(message, Log.MessageType.Info, this);

			DataTable table = null;

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(10000));
				string whereClause = string.Format("{0} = {1}",
					this.ExtGrpExtGrpIdColumnName,
					extGrpId.ToString());

				// There is no DELFLAG filter here, so deleted groups load as well, which Restore
				// relies on.
				table = dbManager.GetDir(ExtGrpTableName, whereClause, "", "", false);
				table.TableName = ExtGrpTableName;

				if (table != null && table.Rows.Count != 0)
				{
					// Modify and Restore later find this merged row by id. If no row matches,
					// extGrpInfo keeps its earlier value until ClearSource resets it.
					mainDataSet.Merge(table);
					MainDataSet.EXTGRPRow extGrp = mainDataSet.EXTGRP.FindByEXTGRPID(extGrpId);

					this.extGrpInfo = new ExtGrpInfo();
					this.extGrpInfo.ExtGrpId = extGrp.EXTGRPID;
					this.extGrpInfo.SareaId = extGrp.SAREAID;
					if (extGrp.IsPARENTEXTGRPIDNull())
					{
						this.extGrpInfo.ParentExtGrpId = null;
					}
					else
					{
						this.extGrpInfo.ParentExtGrpId = extGrp.PARENTEXTGRPID;
					}
					this.extGrpInfo.ExtGrpName = extGrp.EXTGRPNAME;
					if (extGrp.IsEXTGRPPICTURENull())
					{
						this.extGrpInfo.ExtGrpPicture = null;
					}
					else
					{
						this.extGrpInfo.ExtGrpPicture = extGrp.EXTGRPPICTURE;
					}
					this.extGrpInfo.Delflag = extGrp.DELFLAG == (short)DeletedState.Deleted ? true
						: false;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				table = null;
			}

		}

		ExtGrpInfo IUpdateExtGrpFormShowExtGrpDomain.Source
		{
			get
			{
				return this.extGrpInfo;
			}
		}

		#endregion

		#region IUpdateExtGrpFormUpdateExtGrpDomain Members
		
		void IUpdateExtGrpFormUpdateExtGrpDomain.Add(ExtGrpInfo extGrpInfo)
		{
			Log.Write("Add(ExtGrpInfo extGrpInfo)", Log.MessageType.Info, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10001));
			
				MainDataSet.EXTGRPRow extGrpRow = mainDataSet.EXTGRP.NewEXTGRPRow();

				// The new id comes from dbManager.GetLatestPrimatyKey; the row is only added to
				// mainDataSet and is not written here.
				extGrpRow.EXTGRPID = dbManager.GetLatestPrimatyKey(ExtGrpTableName, ExtGrpExtGrpIdColumnName);
				extGrpRow.SAREAID = extGrpInfo.SareaId;
				if (extGrpInfo.ParentExtGrpId == null)
				{
					extGrpRow.SetPARENTEXTGRPIDNull();
				}
				else
				{
					extGrpRow.PARENTEXTGRPID = (int)extGrpInfo.ParentExtGrpId;
				}
				extGrpRow.EXTGRPNAME = extGrpInfo.ExtGrpName;
				if (extGrpInfo.ExtGrpPicture == null)
				{
					extGrpRow.SetEXTGRPPICTURENull();
				}
				else
				{
					extGrpRow.EXTGRPPICTURE = extGrpInfo.ExtGrpPicture;
				}
				// A new group always starts undeleted with UPDATENUM 0.
				extGrpRow.DELFLAG = (short)DeletedState.Undeleted;
				extGrpRow.UPDATENUM = 0;
			
				mainDataSet.EXTGRP.AddEXTGRPRow(extGrpRow);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		void IUpdateExtGrpFormUpdateExtGrpDomain.Modify(ExtGrpInfo extGrpInfo)
		{
			Log.Write("Modify(ExtGrpInfo extGrpInfo)", Log.MessageType.Info, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10002));
			
				// FindByEXTGRPID returns null unless LoadRecordIntoDataSet merged this id earlier,
				// and the next line would then fail. The deleted flag is left as it is.
				MainDataSet.EXTGRPRow extGrpRow = mainDataSet.EXTGRP.FindByEXTGRPID(extGrpInfo.ExtGrpId);
				extGrpRow.SAREAID = extGrpInfo.SareaId;
				if (extGrpInfo.ParentExtGrpId == null)
				{
					extGrpRow.SetPARENTEXTGRPIDNull();
				}
				else
				{
					extGrpRow.PARENTEXTGRPID = (int)extGrpInfo.ParentExtGrpId;
				}
				extGrpRow.EXTGRPNAME = extGrpInfo.ExtGrpName;
				if (extGrpInfo.ExtGrpPicture == null)
				{
					extGrpRow.SetEXTGRPPICTURENull();
				}
				else
				{
					extGrpRow.EXTGRPPICTURE = extGrpInfo.ExtGrpPicture;
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		void IUpdateExtGrpFormUpdateExtGrpDomain.Restore(ExtGrpInfo extGrpInfo)
		{	
			Log.Write("Restore(ExtGrpInfo extGrpInfo)", Log.MessageType.Info, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10003));
			
				MainDataSet.EXTGRPRow extGrpRow = mainDataSet.EXTGRP.FindByEXTGRPID(extGrpInfo.ExtGrpId);
				extGrpRow.SAREAID = extGrpInfo.SareaId;
				if (extGrpInfo.ParentExtGrpId == null)
				{
					extGrpRow.SetPARENTEXTGRPIDNull();
				}
				else
				{
					extGrpRow.PARENTEXTGRPID = (int)extGrpInfo.ParentExtGrpId;
				}
				extGrpRow.EXTGRPNAME = extGrpInfo.ExtGrpName;
				if (extGrpInfo.ExtGrpPicture == null)
				{
					extGrpRow.SetEXTGRPPICTURENull();
				}
				else
				{
					extGrpRow.EXTGRPPICTURE = extGrpInfo.ExtGrpPicture;
				}

				// загрузить все группы, которые потенциально надо вернуть назад
				this.LoadParentExtGrpRecordsIntoMainDataSet(extGrpInfo.ExtGrpId);

				// Every row in the EXTGRP table is undeleted, not only the chain just loaded, so
				// rows left there from earlier loads are restored too.
				foreach (MainDataSet.EXTGRPRow recordRow in mainDataSet.EXTGRP.Rows)
				{
					recordRow.DELFLAG = (short)DeletedState.Undeleted;
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}		
		}

		#endregion

		public override void ClearSource()
		{
			this.extGrpInfo = null;
		}

		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.EXTGRP.Clear();
		}

		/// <summary>
		/// Recurses up the parent links before merging, so ancestors are merged first and the
		/// starting group last. For example, group 7 with parent 3 and root 1 merges 1, then 3,
		/// then 7. preserveChanges keeps the edits Restore already made to a row merged earlier,
		/// and MissingSchemaAction.Add adds any columns the target lacks.
		/// </summary>
		private void LoadParentExtGrpRecordsIntoMainDataSet(int extGrpId)
		{
			message = string.Format("LoadPrentExtGrpRecordsIntoMainDataSet({0})", extGrpId.ToString());
			Log.Write(message, Log.MessageType.Info, this);
			string whereClause = string.Format("{0} = {1}",
				this.ExtGrpExtGrpIdColumnName,
				extGrpId.ToString());
			DataTable table = dbManager.GetDir(ExtGrpTableName, whereClause, "",
				"", false);
			DataRow row = table.Rows[0];
			if (row == null)
			{
				return;
			}
			if (!row.IsNull(this.ExtGrpParentExtGrpIdColumnName))
			{
				int parentExtGrpId = (int)row[this.ExtGrpParentExtGrpIdColumnName];
				this.LoadParentExtGrpRecordsIntoMainDataSet(parentExtGrpId);
			}
			this.mainDataSet.Merge(table, true, MissingSchemaAction.Add);
			table = null;
		}
	}
}
