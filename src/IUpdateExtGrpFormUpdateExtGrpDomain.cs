/*
 * Add, modify and restore operations, each taking a whole ExtGrpInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateExtGrpFormUpdateExtGrpDomain
	{
		void Add(ExtGrpInfo extGrpInfo);
		void Modify(ExtGrpInfo extGrpInfo);
		void Restore(ExtGrpInfo extGrpInfo);
	}
}
