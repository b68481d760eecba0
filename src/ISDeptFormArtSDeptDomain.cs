/*
 * Describes the article-to-SDept link part of an SDept form: a domain raising change notifications
 * and offering show and update sub-domains. The show sub-domain loads rows for one SDept id into a
 * DataTable and can write changes back through UpdateSource. It names six columns: article id,
 * code and name, plus key id, article number and shelf-life values.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISDeptFormArtSDeptDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
	
		ISDeptFormShowArtSDeptDomain IShowDomain			            {get;}
		ISDeptFormUpdateArtSDeptDomain IUpdateDomain				    {get;}
	}

	public interface ISDeptFormShowArtSDeptDomain
	{
		void LoadData(int sDeptId);
		bool UpdateSource();

		DataTable Source 												  				{get;}
		string ArtIdColumnName                                                          {get;}
		string ArtCodeColumnName                                                        {get;}
		string ArtNameColumnName                                                        {get;}
		string KeyIdColumnName                                                          {get;}
		string ArtNumColumnName                                                         {get;}
		string ShelfLifeColumnName                                                      {get;}
	}
}
