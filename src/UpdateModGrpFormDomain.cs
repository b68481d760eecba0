/*
 * Serves a form that adds, renames and restores one MODGRP record. The parent only exposes the
 * child domain and passes clearing requests to it. The child reads MODGRP rows from the database
 * by name or id. LoadRecordIntoDataSet merges the row into the shared main data set and keeps its
 * values in modGrpInfo, which Source returns. Modify and Restore then edit that merged row, and
 * Add appends a new one. None of these methods write to the database.
 */
using System;

using System.Data;
using QuaneRen.Globals;
using MessageType = QuaneRen.Globals.Log.MessageType;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateModGrpFormParentDomain:ParentBaseDamain,IUpdateModGrpFormDomain
	{
		private UpdateModGrpFormModGrpChildDomain modGrpChildDomain;

		public UpdateModGrpFormParentDomain(UpdateModGrpFormModGrpChildDomain modGrpChildDomain)
		{
			this.modGrpChildDomain = modGrpChildDomain;
		}

		#region IUpdateModGrpFormDomain Members

		IUpdateModGrpFormModGrpDomain QuaneRen.MP2003.SAManager.Domain.IUpdateModGrpFormDomain.IModGrpDomain
		{
			get
			{
				return modGrpChildDomain;
			}
		}

		#endregion

		protected override void ClearDomainSources()
		{
			modGrpChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			modGrpChildDomain.ClearUsedMainDataSetTables();
		}
	}

	internal class UpdateModGrpFormModGrpChildDomain:ChildBaseDamain,IUpdateModGrpFormModGrpDomain,IUpdateModGrpFormUpdateModGrpDomain,IUpdateModGrpFormShowModGrpDomain
	{
		/// <summary>
		/// This is what Source returns; it is set only by LoadRecordIntoDataSet and is cleared by
		/// ClearSource.
		/// </summary>
		private ModGrpInfo modGrpInfo;
		private DBManager dbManager;

		public UpdateModGrpFormModGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet):base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.modGrpInfo = null;
		}

		#region IUpdateModGrpFormModGrpDomain Members

		/// <summary>
		/// Looks up a MODGRP row by exact name straight from the database, without touching the
		/// main data set. Returns the first matching row as a ModGrpInfo, or null if none match.
		/// Delflag is true only when DELFLAG equals DelFlagDeleted.
		/// </summary>
		ModGrpInfo IUpdateModGrpFormModGrpDomain.GetModGrpInfo(string modGrpName)
		{
			string loggerMessage = string.Format("GetModGrpInfo({0})", modGrpName);
			Log.Write(loggerMessage, MessageType.DeepDebug, this);

			DataTable dataTable = null;
			try
			{
				// Single quotes are doubled so the name fits inside the quoted SQL literal below;
				// for example, A'B becomes A''B.
				modGrpName = modGrpName.Replace("'", "''");

				//SELECT *
				//FROM MODGRP
				//WHERE MODGRP.MODGRPNAME = modGrpName
				string modGrpSelectCriteria = string.Format("{0} = '{1}'", 
										ModGrpModGrpNameColumnName, modGrpName);
				// This is a local variable, so this lookup never changes the modGrpInfo field that
				// Source returns.
				ModGrpInfo modGrpInfo = null;

				dataTable = dbManager.GetDir(ModGrpTableName, modGrpSelectCriteria, "", "", false);

				if (dataTable != null && dataTable.Rows.Count != 0)
				{
					DataRow dataRow = dataTable.Rows[0];
					modGrpInfo = new ModGrpInfo();
					modGrpInfo.ModGrpId = (int) dataRow[ModGrpModGrpIdColumnName];
					modGrpInfo.ModGrpName = (string) dataRow[ModGrpModGrpNameColumnName];
					modGrpInfo.Delflag = ((short) dataRow[ModGrpDelflagColumnName]) == DelFlagDeleted;
				}

				return modGrpInfo;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}

		#endregion

		#region IUpdateModGrpFormShowModGrpDomain Members

		QuaneRen.MP2003.SAManager.Domain.IUpdateModGrpFormShowModGrpDomain QuaneRen.MP2003.SAManager.Domain.IUpdateModGrpFormModGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdateModGrpFormUpdateModGrpDomain Members

		QuaneRen.MP2003.SAManager.Domain.IUpdateModGrpFormUpdateModGrpDomain QuaneRen.MP2003.SAManager.Domain.IUpdateModGrpFormModGrpDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdateModGrpFormUpdateModGrpDomain Members

		/// <summary>
		/// The id returned by GetLatestPrimatyKey becomes the new row's key. The row is added only
		/// to mainDataSet.MODGRP, with DelFlagNotDeleted.
		/// </summary>
		void IUpdateModGrpFormUpdateModGrpDomain.Add(string modGrpName)
		{
			string loggerMessage = string.Format("Add({0})", modGrpName);
			Log.Write(loggerMessage, MessageType.DeepDebug, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(8800));

				//SELECT max(MODGRPID) AS MODGRPID
				//FROM   modgrp
				int newModGrpId = dbManager.GetLatestPrimatyKey(ModGrpTableName, ModGrpModGrpIdColumnName);

				mainDataSet.MODGRP.AddMODGRPRow(newModGrpId, modGrpName, DelFlagNotDeleted, 0);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Works only on a row already in mainDataSet.MODGRP, normally one put there by
		/// LoadRecordIntoDataSet. If the id is absent, nothing happens and nothing is reported.
		/// </summary>
		void IUpdateModGrpFormUpdateModGrpDomain.Modify(int modGrpId, string modGrpName)
		{
			string loggerMessage = string.Format("Modify({0},{1})",modGrpId.ToString(), modGrpName);
			Log.Write(loggerMessage, MessageType.DeepDebug, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(8802));

				//SELECT *
				//FROM MODGRP
				//WHERE MODGRPID = modGrpId
				MainDataSet.MODGRPRow modGrp = mainDataSet.MODGRP.FindByMODGRPID(modGrpId);

				if (modGrp != null)
				{
					modGrp.MODGRPNAME = modGrpName;
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}

		}

		/// <summary>
		/// Same lookup as Modify; it also sets the flag back to DelFlagNotDeleted.
		/// </summary>
		void IUpdateModGrpFormUpdateModGrpDomain.Restore(int modGrpId, string modGrpName)
		{
			string loggerMessage = string.Format("Restore({0},{1})",modGrpId.ToString(), modGrpName);
			Log.Write(loggerMessage, MessageType.DeepDebug, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(8803));


				//SELECT *
				//FROM MODGRP
				//WHERE MODGRPID = modGrpId
				MainDataSet.MODGRPRow modGrp = mainDataSet.MODGRP.FindByMODGRPID(modGrpId);

				if (modGrp != null)
				{
					modGrp.MODGRPNAME = modGrpName;
					modGrp.DELFLAG = DelFlagNotDeleted;
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		#endregion

		#region IUpdateModGrpFormShowModGrpDomain Members

		/// <summary>
		/// Fetches the row by id whatever its DELFLAG and merges it into the main data set.
		/// modGrpInfo is then filled from the merged row, or set to null when the database has no
		/// such id.
		/// </summary>
		void IUpdateModGrpFormShowModGrpDomain.LoadRecordIntoDataSet(int modGrpId)
		{
			string loggerMessage = string.Format("LoadRecordIntoDataSet({0})",modGrpId.ToString());
			Log.Write(loggerMessage, MessageType.DeepDebug, this);

			DataTable dataTable = null;
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);

				SendInfoEventToInterface(DomainResourceManager.GetString(8801));

				//SELECT *
				//FROM MODGRP 
				//WHERE MODGRP.MODGRPID = modGrpId
				string modGrpSelectCriteria = string.Format("{0} = {1}", 
												ModGrpModGrpIdColumnName, modGrpId.ToString());
				dataTable = dbManager.GetDir(ModGrpTableName, modGrpSelectCriteria, "", "", false);

				if (dataTable != null && dataTable.Rows.Count != 0 )
				{
					mainDataSet.Merge(dataTable);

					MainDataSet.MODGRPRow modGrpRow = mainDataSet.MODGRP.FindByMODGRPID(modGrpId);

					modGrpInfo = new ModGrpInfo();
					modGrpInfo.ModGrpId = modGrpRow.MODGRPID;
					modGrpInfo.ModGrpName = modGrpRow.MODGRPNAME;
					modGrpInfo.Delflag = ((short) modGrpRow.DELFLAG) == DelFlagDeleted;
				}
				else
				{
					modGrpInfo = null;
				}
				return;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// The main data set keeps its own rows after Merge, so emptying the fetched table
				// here leaves the merged record in place.
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}

		QuaneRen.MP2003.SAManager.Domain.ModGrpInfo QuaneRen.MP2003.SAManager.Domain.IUpdateModGrpFormShowModGrpDomain.Source
		{
			get
			{
				return modGrpInfo;
			}
		}
		#endregion

		public override void ClearSource()
		{
			this.modGrpInfo = null;
		}

		/// <summary>
		/// Empties MODGRP in the shared data set, which Add and LoadRecordIntoDataSet fill.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.MODGRP.Clear();
		}
	}
}
