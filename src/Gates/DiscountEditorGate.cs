/*
 * Resolves arrays of numeric keys into small info objects carrying names, one database query per
 * key, and lists active SAREA rows. Query results are read directly and never merged, so the
 * shared dataset supplies only table and column names here. Each array lookup returns one entry
 * per input value in the same order, duplicates included. A key with no matching row still yields
 * an entry with an empty name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Object=QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
	public sealed class DiscountEditorGate : BaseGate
	{
		/// <summary>
		/// Получение информации по кодам товаров
		/// </summary>
		/// <param name="artCodes">массив кодов товаров</param>
		public ArtInfo[] GetArticleInformation( int[] artCodes )
		{
			// The capacity is set to the input length because exactly one ArtInfo is added per
			// code; a null array throws at Length.
			List<ArtInfo> returnValue = 
				new List<ArtInfo>( artCodes.Length );

			foreach( int artCode in artCodes )
			{
				string artName = string.Empty;
				int artId = 0;
				// The lookup matches on ARTCODE but also reads ARTID, so for codes {7, 9} where
				// only 7 exists, the result is [(id of 7, 7, its name), (0, 9, "")].
				string sql = string.Format( "SELECT * FROM {0} WHERE {1}={2}",
					MainDataSetInstance.ART.TableName,
					MainDataSetInstance.ART.ARTCODEColumn.ColumnName,
					artCode );
				DataTable artTable = DBManagerInstance.GetDir( sql );
				if( artTable.Rows.Count > 0 )
				{
					// Only the first matching row is used, and the direct string cast needs a
					// non-null name, since DBNull would throw InvalidCastException.
					artName = (string) artTable.Rows[ 0 ][ MainDataSetInstance.ART.ARTNAMEColumn.ColumnName ];
					// Convert.ToInt32 accepts whatever numeric type the provider returns for the
					// id column.
					artId = Convert.ToInt32(artTable.Rows[0][MainDataSetInstance.ART.ARTIDColumn.ColumnName]);
				}
				returnValue.Add( new ArtInfo(artId, artCode, artName ) );
			}

			return returnValue.ToArray();
		}

		public Object.ArticleGroupInformation[] GetArticleGroupInformation( int[] artGroupCodes )
		{
			List<Object.ArticleGroupInformation> returnValue = new List<Object.ArticleGroupInformation>( artGroupCodes.Length );

			foreach( int artGroupCode in artGroupCodes )
			{
				string artGroupName = string.Empty;
				// The incoming values are compared with the GRPID column, so callers pass group
				// ids despite the parameter name.
				string sql = string.Format( "SELECT * FROM {0} WHERE {1}={2}",
					MainDataSetInstance.GRP.TableName,
					MainDataSetInstance.GRP.GRPIDColumn.ColumnName,
					artGroupCode );
				DataTable groupTable = DBManagerInstance.GetDir( sql );
				if( groupTable.Rows.Count > 0 )
				{
					artGroupName = (string) groupTable.Rows[ 0 ][ MainDataSetInstance.GRP.GRPNAMEColumn.ColumnName ];
				}
				returnValue.Add( new Object.ArticleGroupInformation( artGroupCode, artGroupName ) );
			}

			return returnValue.ToArray();
		}

		public ClntGrpInfo[] GetClientGroupInformation( int[] groupsId )
		{
			List<ClntGrpInfo> returnValue = new List<ClntGrpInfo>( groupsId.Length );

			foreach( int groupId in groupsId )
			{
				string groupName = string.Empty;
				// Group ids are matched against CLNTGRPID, with the name taken from CLNTGRPNAME,
				// or left empty when no row is found.
				string sql = string.Format( "SELECT * FROM {0} WHERE {1}={2}",
					MainDataSetInstance.CLNTGRP.TableName,
					MainDataSetInstance.CLNTGRP.CLNTGRPIDColumn.ColumnName,
					groupId );
				DataTable groupTable = DBManagerInstance.GetDir( sql );
				if( groupTable.Rows.Count > 0 )
				{
					groupName = (string) groupTable.Rows[ 0 ][ MainDataSetInstance.CLNTGRP.CLNTGRPNAMEColumn.ColumnName ];
				}
				returnValue.Add( new ClntGrpInfo( groupId, groupName ) );
			}

			return returnValue.ToArray();
		}

		public DiscInfo[] GetDiscOfferInformation( int[] discsId )
		{
            List<DiscInfo> returnValue = new List<DiscInfo>(discsId.Length);

			foreach( int discId in discsId )
			{
				string discName = string.Empty;
				// This reads the DISCOFFER table, while GetDiscInformation below reads DISC; both
				// return the same DiscInfo shape.
				string sql = string.Format( "SELECT * FROM {0} WHERE {1}={2}",
					MainDataSetInstance.DISCOFFER.TableName,
					MainDataSetInstance.DISCOFFER.DISCOFFERIDColumn.ColumnName,
					discId );
				DataTable groupTable = DBManagerInstance.GetDir( sql );
				if( groupTable.Rows.Count > 0 )
				{
					discName = (string) groupTable.Rows[ 0 ][ MainDataSetInstance.DISCOFFER.DISCOFFERNAMEColumn.ColumnName ];
				}
				returnValue.Add(new DiscInfo(discId, discName));
			}

			return returnValue.ToArray();
		}

        public DiscInfo[] GetDiscInformation(int[] discsId)
		{
            List<DiscInfo> returnValue = new List<DiscInfo>(discsId.Length);

            foreach (int discId in discsId)
			{
				string discName = string.Empty;
                // The lookup is keyed on DISCID, and the name comes from DISCNAME.
                string sql = string.Format("SELECT * FROM {0} WHERE {1}={2}",
                    MainDataSetInstance.DISC.TableName,
                    MainDataSetInstance.DISC.DISCIDColumn.ColumnName,
                    discId);
				DataTable groupTable = DBManagerInstance.GetDir( sql );
				if( groupTable.Rows.Count > 0 )
				{
                    discName = (string) groupTable.Rows[ 0 ][ MainDataSetInstance.DISC.DISCNAMEColumn.ColumnName ];
				}
				returnValue.Add(new DiscInfo(discId, discName));
			}

			return returnValue.ToArray();
		}

		public Object.SareaInformation[] GetSareaList()
		{
			List<Object.SareaInformation> returnValue = new List<Object.SareaInformation>();

			// Only rows with the flag at 0 are listed, and unlike the lookups above, every
			// matching row becomes an entry.
			string condition = string.Format( "{0} = {1}", MainDataSetInstance.SAREA.DELFLAGColumn.ColumnName, 0 );
			string sql = string.Format( "SELECT * FROM {0} WHERE {1}", MainDataSetInstance.SAREA.TableName, condition );
			DataTable groupTable = DBManagerInstance.GetDir( sql );
			groupTable.TableName = MainDataSetInstance.SAREA.TableName;
			foreach( DataRow row in groupTable.Rows )
			{
				returnValue.Add( new Object.SareaInformation( Convert.ToInt32( row[ MainDataSetInstance.SAREA.SAREAIDColumn.ColumnName ] ),
					(string) row[ MainDataSetInstance.SAREA.SAREANAMEColumn.ColumnName ] ) );
			}

			return returnValue.ToArray();
		}
	}
}
