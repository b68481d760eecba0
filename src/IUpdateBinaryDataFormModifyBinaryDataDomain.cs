/*
 * Replaces one binary data record's name and bytes, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBinaryDataFormModifyBinaryDataDomain
	{
		void Modify(int binaryDataId, string binaryDataName, byte[] binaryDataValue);
	}
}
