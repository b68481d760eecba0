/*
 * Sets out what a property-group form needs from its domain layer: a top-level object that raises
 * parameterless MethodInvoker notifications and an InfoEventHandler event, answers two integer
 * count queries, and hands out permission, show and delete sub-domains. The show sub-domain fills
 * a DataTable, can write changes back through UpdateSource, and gives the names of its id and name
 * columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	#region Interfaces
	public interface IPropertyGrpFormPropertyGrpDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		int GetNumberNotDeletedPackRecords(int propertyGrpId);
		int GetQuantityOfPropertyGrpRecords(bool loadDeletedRecords, string nameChars);

		IPermissions IPermissions                                                                  {get;}
		IPropertyGrpFormShowPropertyGrpDomain IShowDomain                                          {get;}
		IPropertyGrpFormDeletePropertyGrpDomain IDeleteDomain                                      {get;}
	}

	public interface IPropertyGrpFormShowPropertyGrpDomain
	{
		int LoadData(int quantity, bool showDeletedRecords, string nameChars);
		bool UpdateSource();

		/// <summary>
		/// Column names come back as strings, the key form that DataTable.Columns and DataRow
		/// indexers accept.
		/// </summary>
		DataTable Source 		 																	{get;}
		string PropertyGrpIdColumnName															    {get;}
		string PropertyGrpNameColumnName														    {get;}
	}
	#endregion
}
