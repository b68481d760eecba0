/*
 * Describes the article side of an SDept form: a domain raising change notifications and a show
 * sub-domain that loads articles by group id, optionally with an SDept id, and marks arrays of
 * article ids with a bool.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISDeptFormArtDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		ISDeptFormShowArtDomain IShowDomain			{get;}
	}

	public interface ISDeptFormShowArtDomain
	{
		void LoadData(int grpId);
		void LoadDataAndSignData(int grpId, int? sDeptId);
		void SetSignOfSdept(int[] artIds, bool artIsAssociatedWithSdept);
		bool UpdateSource();

		/// <summary>
		/// Source is a DataView, a sortable and filterable view over a DataTable, where sibling
		/// show domains expose a DataTable directly.
		/// </summary>
		DataView Source 												  				{get;}
		string ArtIdColumnName                                                          {get;}
		string ArtCodeColumnName                                                        {get;}
		string ArtNameColumnName                                                        {get;}
	}
}
