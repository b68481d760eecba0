/*
 * Single shared holder of the SAMGRCFG settings. GetInstance creates it on the first call.
 * Initialise then reads every row of that table through DBManager and merges them into the given
 * dataset. It keeps that dataset only when both the read and the merge succeed, and wraps any
 * failure in SAManagerProfileException.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The SAManager profile: the settings of table SAMGRCFG, read once on Connect.
	/// </summary>
	internal class SAManagerProfile
	{
		private static SAManagerProfile instance;
		private SAManagerProfileDataSet profileDataSet;

		private SAManagerProfile()
		{
		}

		public static SAManagerProfile GetInstance()
		{
			if (instance == null)
			{
				instance = new SAManagerProfile();
			}
			return instance;
		}

		public void Initialise(SAManagerProfileDataSet profileDataSet, DBManager dBManager)
		{
			Log.Write("Initialise()", Log.MessageType.Debug, this);
			try
			{
				DataTable cfgTable = dBManager.GetDir("SELECT * FROM " + profileDataSet.SAMGRCFG.TableName);
				profileDataSet.Merge(cfgTable);
				this.profileDataSet = profileDataSet;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new SAManagerProfileException(ex.Message, ex);
			}
		}
	}
}
