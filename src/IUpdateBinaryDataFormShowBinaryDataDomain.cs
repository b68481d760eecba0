/*
 * Loads one binary data record by id and exposes it as a BinaryDataInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBinaryDataFormShowBinaryDataDomain
	{
		void LoadRecordIntoDataSet(int binaryDataId);
		BinaryDataInfo Source						{get;}
	}
}
