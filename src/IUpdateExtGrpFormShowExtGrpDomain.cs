/*
 * Loads one ExtGrp record by id and reads it back as ExtGrpInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateExtGrpFormShowExtGrpDomain
	{
		void LoadRecordIntoDataSet(int extGrpId);

		ExtGrpInfo Source { get; }
	}
}
