/*
 * Wraps the binary data sub-domain with form-level Save, Clear and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBinaryDataFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		IUpdateBinaryDataFormBinaryDataDomain IBinaryDataDomain			{get;}
	}
}
