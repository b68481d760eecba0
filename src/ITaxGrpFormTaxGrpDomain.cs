/*
 * Describes the tax-group domain: change notifications plus permissions, show, add and modify
 * sub-domains, where adding and changing take a whole TaxGrpInfo rather than loose fields.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITaxGrpFormTaxGrpDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions			          {get;}
		ITaxGrpFormShowTaxGrpDomain IShowDomain		  {get;}
		ITaxGrpFormAddTaxGrpDomain IAddDomain         {get;}
		ITaxGrpFormModifyTaxGrpDomain IModifyDomain   {get;}
	}
}
