/*
 * Describes the SaUser profile list: a domain raising change notifications, giving an int count of
 * SaUser records for a profile id, and exposing permissions plus show, delete and restore
 * sub-domains. Its show part loads deleted or not-deleted rows into a DataTable.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISaUserProfileFormSaUserProfileDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		int GetNumberNotDeletedSaUserRecords(int saUserProfileId);
        
		IPermissions IPermissions							{get;}
		/// <summary>
		/// This is typed object, so it can hold a boxed int, DBNull or null; callers must test it
		/// and cast it before use as an id.
		/// </summary>
		object CurrentSaUserProfileId                       {get;}
		ISaUserProfileFormShowSaUserProfileDomain IShow				{get;}
		ISaUserProfileFormDeleteSaUserProfileDomain IDelete			{get;}
		ISaUserProfileFormRestoreSaUserProfileDomain IRestore		{get;}
	}

	public interface ISaUserProfileFormShowSaUserProfileDomain
	{
		void LoadNotDeletedData();
		void LoadDeletedData();
		bool UpdateSource();

		DataTable Source 										{get;}
		string SaUserProfileIdColumnName				        {get;}
		string SaUserProfileNameColumnName				        {get;}

	}
}
