/*
 * Reads, adds, edits and restores group records for the group update form. Lookups of an offer by
 * id or a group by name go straight to the database and return info objects. LoadRecordIntoDataSet
 * merges one group row into the shared main data set and caches it as the GroupInfo returned by
 * Source. Add, Modify and Restore copy GroupInfo fields into GRP rows of that data set. Modify and
 * Restore find the row by id, so it must already be loaded. Every interface view returns this
 * object, so all views share groupInfo and the data set.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdateGroupFormGroupChildDomain.
	/// </summary>
	internal class UpdateGroupFormGroupChildDomain : ChildBaseDamain,
		IUpdateGroupFormGroupDomain,
		IUpdateGroupFormAddGroupDomain,
		IUpdateGroupFormModifyGroupDomain,
		IUpdateGroupFormRestoreGroupDomain,
		IUpdateGroupFormShowGroupDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Set by LoadRecordIntoDataSet and cleared by ClearSource. The Source property returns it,
		/// so it can be null.
		/// </summary>
		private GroupInfo groupInfo;
	
		private string message;

		public UpdateGroupFormGroupChildDomain(DBManager dbManager, MainDataSet mainDataSet) :
			base(mainDataSet)
		{
			this.dbManager = dbManager;

			groupInfo = null;
		}

		#region IUpdateGroupFormGroupDomain Members

		/// <summary>
		/// When no offer row is found, it returns an OfferInfo with RecordWasFound false rather
		/// than null. Nullable id and code columns map to null, and short flag columns become
		/// booleans.
		/// </summary>
		OfferInfo IUpdateGroupFormGroupDomain.GetOfferInfo(int offerId)
		{
			message = string.Format("GetOfferInfo({0})", offerId.ToString());
			
			Log.Write(message, Log.MessageType.Debug, this);

            string filterExpr = string.Format("{0} = {1}", OfferOfferIdColumnName, offerId.ToString());
			DataTable offerTable = null;

			try
			{
				offerTable = dbManager.GetDir(OfferTableName, filterExpr, "", "", false);
	
				OfferInfo offerInfo = new OfferInfo();
				if(offerTable == null || offerTable.Rows.Count == 0 || offerTable.Rows[0] == null)
				{
					offerInfo.RecordWasFound = false;
				}
				else
				{
					DataRow currentRow = offerTable.Rows[0];
					
					offerInfo.RecordWasFound = true;

					offerInfo.OfferId = (int)currentRow[OfferOfferIdColumnName];
                    
					if(currentRow.IsNull(OfferDiscOfferIdColumnName))
					{
						offerInfo.DiscOfferId = null;
					}
					else
					{
						offerInfo.DiscOfferId = (int)currentRow[OfferDiscOfferIdColumnName];
					}

                    if (currentRow.IsNull(OfferBonusOfferIdColumnName))
					{
                        offerInfo.BonusOfferId = null;
					}
					else
					{
                        offerInfo.BonusOfferId = (int)currentRow[OfferBonusOfferIdColumnName];
					}

                    if (currentRow.IsNull(OfferSaleOfferIdColumnName))
					{
                        offerInfo.SaleOfferId = null;
					}
					else
					{
                        offerInfo.SaleOfferId = (int)currentRow[OfferSaleOfferIdColumnName];
					}

					offerInfo.OfferName = (string)currentRow[OfferOfferNameColumnName];
					// Only the value 1 counts as true: 1 gives true, while 0 or 2 gives false.
					offerInfo.OfferAutoAssign = ((short)currentRow[OfferOfferAutoAssignColumnName]) == 1;
					offerInfo.OfferManual = ((short)currentRow[OfferOfferManualColumnName]) == 1;

					if(currentRow.IsNull(OfferOfferCodeColumnName))
					{
						offerInfo.OfferCode = null;
					}
					else
					{
						offerInfo.OfferCode = (string)currentRow[OfferOfferCodeColumnName];
					}

					offerInfo.Delflag = ((short)currentRow[OfferDelflagColumnName]) == 1;
				}

				return offerInfo;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				offerTable = null;
			}
		}

		/// <summary>
		/// Looks up a group by its exact name and returns null when no row matches. When several
		/// rows match, only the first is used.
		/// </summary>
		GroupInfo IUpdateGroupFormGroupDomain.GetGroupInfo(string groupName)
		{
			message = string.Format("GetGroupInfo({0})", groupName);
			
			Log.Write(message, Log.MessageType.Debug, this); 

			DataTable dirTable = null;
			// Doubling single quotes keeps the name inside the quoted filter literal, so Men's
			// becomes Men''s.
			groupName = groupName.Replace("'", "''");
			try
			{
				string filterExpr = string.Format("{0} = '{1}'", GrpGrpNameColumnName, groupName);
				dirTable = dbManager.GetDir(GrpTableName, filterExpr, "", "", false);
				dirTable.TableName = GrpTableName;

				GroupInfo gi = null;
				
				if(dirTable != null && dirTable.Rows.Count != 0)
				{
					gi = new GroupInfo();
					DataRow r = dirTable.Rows[0];
					gi.GroupId = (int)r[GrpGrpIdColumnName];
					if(r.IsNull(GrpOfferIdColumnName))
					{
						gi.OfferId = null;
					}
					else
					{
						gi.OfferId = (int)r[GrpOfferIdColumnName];
					}

					if(r.IsNull(GrpParentGrpIdColumnName))
					{
						gi.ParentGroupId = null;
					}
					else
					{
						gi.ParentGroupId = (int)r[GrpParentGrpIdColumnName];
					}

					if(r.IsNull(GrpGrpPictureColumnName))
					{
						gi.GroupPicture = null;
					}
					else
					{
						gi.GroupPicture = (byte[])r[GrpGrpPictureColumnName];
					}

					gi.GroupName = (string)r[GrpGrpNameColumnName];
					
					// Same rule as the offer flags: only 1 marks the group as deleted.
					gi.Delflag = ((short)r[GrpDelflagColumnName]) == 1;
				}

				return gi;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				dirTable = null;
			}
		}

		IUpdateGroupFormShowGroupDomain IUpdateGroupFormGroupDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateGroupFormAddGroupDomain IUpdateGroupFormGroupDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateGroupFormModifyGroupDomain IUpdateGroupFormGroupDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateGroupFormRestoreGroupDomain IUpdateGroupFormGroupDomain.IRestoreDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdateGroupFormShowGroupDomain Members

		/// <summary>
		/// Merges the group row into the main data set and then reads it back through the typed GRP
		/// table to fill groupInfo. If no row is found, groupInfo keeps whatever value it had
		/// before.
		/// </summary>
		void IUpdateGroupFormShowGroupDomain.LoadRecordIntoDataSet(int grpId)
		{
			message = string.Format("LoadRecordIntoDataSet({0})", grpId.ToString());
			
			Log.Write(message, Log.MessageType.Debug, this);

			DataTable dirTable = null;
			
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(1000));

				string filterExpr = string.Format("{0} = {1}", GrpGrpIdColumnName, grpId.ToString());
				dirTable = dbManager.GetDir(GrpTableName, filterExpr, "", "", false);
				dirTable.TableName = GrpTableName;
				if(dirTable != null && dirTable.Rows.Count != 0)
				{
					// The merge puts the row into mainDataSet.GRP, which is where Modify and
					// Restore later look it up by id.
					mainDataSet.Merge(dirTable);
					MainDataSet.GRPRow groupRow = mainDataSet.GRP.FindByGRPID(grpId);
					groupInfo = new GroupInfo();
					groupInfo.GroupId = groupRow.GRPID;
					if(groupRow.IsOFFERIDNull())
					{
						groupInfo.OfferId = null;
					}
					else
					{
						groupInfo.OfferId = groupRow.OFFERID;
					}
					if(groupRow.IsPARENTGRPIDNull())
					{
						groupInfo.ParentGroupId = null;
					}
					else
					{
						groupInfo.ParentGroupId = groupRow.PARENTGRPID;
					}
					groupInfo.GroupName = groupRow.GRPNAME;
					if(groupRow.IsGRPPICTURENull())
					{
						groupInfo.GroupPicture = null;
					}
					else
					{
						groupInfo.GroupPicture = groupRow.GRPPICTURE;
					}
					groupInfo.Delflag = groupRow.DELFLAG == 1;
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
				// Empties the fetched table once its rows have been merged.
				dirTable.Clear();
			}
		}

		GroupInfo IUpdateGroupFormShowGroupDomain.Source
		{
			get
			{
				return groupInfo;
			}
		}

		#endregion

		#region IUpdateGroupFormAddGroupDomain Members

		/// <summary>
		/// Builds a new GRP row in the main data set only. Its id comes from the database manager,
		/// and its delete flag and update number both start at 0. Null optional fields become
		/// database nulls.
		/// </summary>
		void IUpdateGroupFormAddGroupDomain.Add(GroupInfo groupInfo)
		{
			Log.Write("Add(GroupInfo groupInfo)", Log.MessageType.Debug, this); 

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(1001));
				MainDataSet.GRPRow groupRow = mainDataSet.GRP.NewGRPRow();
				groupRow.GRPID = dbManager.GetLatestPrimatyKey(GrpTableName, GrpGrpIdColumnName);
				if(groupInfo.OfferId == null)
				{
					groupRow.SetOFFERIDNull();
				}
				else
				{
					groupRow.OFFERID = (int)groupInfo.OfferId;
				}
				if(groupInfo.ParentGroupId == null)
				{
					groupRow.SetPARENTGRPIDNull();
				}
				else
				{
					groupRow.PARENTGRPID = (int)groupInfo.ParentGroupId;
				}
				groupRow.GRPNAME = groupInfo.GroupName;
				if(groupInfo.GroupPicture == null)
				{
					groupRow.SetGRPPICTURENull();
				}
				else
				{
					groupRow.GRPPICTURE = groupInfo.GroupPicture;
				}
				groupRow.DELFLAG = 0;
				groupRow.UPDATENUM = 0;
				mainDataSet.GRP.AddGRPRow(groupRow);
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		#endregion

		#region IUpdateGroupFormModifyGroupDomain Members

		/// <summary>
		/// Needs the group's row to already be in mainDataSet.GRP, for example from
		/// LoadRecordIntoDataSet. Only the offer, parent, name and picture change; the delete flag
		/// is left alone.
		/// </summary>
		void IUpdateGroupFormModifyGroupDomain.Modify(GroupInfo groupInfo)
		{
			Log.Write("Modify(GroupInfo groupInfo)", Log.MessageType.Debug, this); 

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(1001));
				
				MainDataSet.GRPRow groupRow = mainDataSet.GRP.FindByGRPID(groupInfo.GroupId);
				if(groupInfo.OfferId == null)
				{
					groupRow.SetOFFERIDNull();
				}
				else
				{
					groupRow.OFFERID = (int)groupInfo.OfferId;
				}
				if(groupInfo.ParentGroupId == null)
				{
					groupRow.SetPARENTGRPIDNull();
				}
				else
				{
					groupRow.PARENTGRPID = (int)groupInfo.ParentGroupId;
				}
				groupRow.GRPNAME = groupInfo.GroupName;
				if(groupInfo.GroupPicture == null)
				{
					groupRow.SetGRPPICTURENull();
				}
				else
				{
					groupRow.GRPPICTURE = groupInfo.GroupPicture;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		#endregion

		#region IUpdateGroupFormRestoreGroupDomain Members

		/// <summary>
		/// Copies the same fields as Modify. It then merges the group and all its ancestors into
		/// the main data set and sets the delete flag to 0 on every row GRP now holds.
		/// </summary>
		void IUpdateGroupFormRestoreGroupDomain.Restore(GroupInfo groupInfo)
		{
			Log.Write("Restore(GroupInfo groupInfo)", Log.MessageType.Debug, this); 

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(1003));
				
				MainDataSet.GRPRow groupRow = mainDataSet.GRP.FindByGRPID(groupInfo.GroupId);
				if(groupInfo.OfferId == null)
				{
					groupRow.SetOFFERIDNull();
				}
				else
				{
					groupRow.OFFERID = (int)groupInfo.OfferId;
				}
				if(groupInfo.ParentGroupId == null)
				{
					groupRow.SetPARENTGRPIDNull();
				}
				else
				{
					groupRow.PARENTGRPID = (int)groupInfo.ParentGroupId;
				}
				groupRow.GRPNAME = groupInfo.GroupName;
				if(groupInfo.GroupPicture == null)
				{
					groupRow.SetGRPPICTURENull();
				}
				else
				{
					groupRow.GRPPICTURE = groupInfo.GroupPicture;
				}

                // Loading the ancestors first means the loop below also undeletes each parent up
                // the chain.
                LoadParentGrpRecordsIntoMainDataSet(groupInfo.GroupId);

				// This covers every row in GRP, including any group loaded earlier for other
				// reasons, not just the restored chain.
				foreach(MainDataSet.GRPRow row in mainDataSet.GRP.Rows)
				{
					row.DELFLAG = 0;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		#endregion

		public override void ClearSource()
		{
            groupInfo = null;
		}

		/// <summary>
		/// Empties the GRP table that Add, Modify, Restore and LoadRecordIntoDataSet fill.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.GRP.Clear();
		}

		/// <summary>
		/// Recurses into the parent before merging the current row, so ancestors are merged first.
		/// For group 5 with parent 3, where 3 has no parent, the order is fetch 5, fetch 3, merge
		/// 3, merge 5. The recursion stops at a group whose parent column is null.
		/// </summary>
		private void LoadParentGrpRecordsIntoMainDataSet(int groupId)
		{
			message = string.Format("LoadPrentGrpRecordsIntoMainDataSet({0})", groupId.ToString());
			
			Log.Write(message, Log.MessageType.Debug, this);

			string filterExpr = string.Format("{0} = {1}", GrpGrpIdColumnName, groupId.ToString());
			DataTable grpTable = dbManager.GetDir(GrpTableName, filterExpr, "", "", false);
	
			DataRow r = grpTable.Rows[0];

			if(r == null)
				return;

			if(!r.IsNull(GrpParentGrpIdColumnName))
			{
				int parentGrpId = Convert.ToInt32(r[GrpParentGrpIdColumnName]);
				LoadParentGrpRecordsIntoMainDataSet(parentGrpId);
			}

			// With preserveChanges set to true, the edits Restore already made to the group's row
			// are kept and not overwritten by the values just read from the database.
			mainDataSet.Merge(grpTable, true, MissingSchemaAction.Add);
			
		}
	}
}
