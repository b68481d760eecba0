/*
 * Describes the binary data domain: notifications, a BinaryDataInfo lookup by name, and show, add
 * and modify sub-domains whose add and modify calls carry the raw byte array.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBinaryDataFormBinaryDataDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		BinaryDataInfo GetBinaryDataInfoByBinaryDataName(string binaryDataName);
		IUpdateBinaryDataFormShowBinaryDataDomain IShowDomain			{get;}
		IUpdateBinaryDataFormAddBinaryDataDomain IAddDomain				{get;}
		IUpdateBinaryDataFormModifyBinaryDataDomain IModifyDomain		{get;}
	}
}
