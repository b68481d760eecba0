/*
 * CompanyGrp inherits everything from BaseFunctionality.Group and adds no members.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class CompanyGrp : BaseFunctionality.Group
	{
	}
}
