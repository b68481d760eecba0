/*
 * Builds a SareaInfo from the id and name passed to the constructor.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class SareaInformation : SareaInfo
	{
		public SareaInformation(int sareaId, string sareaName)
		{
			SareaId = sareaId;
			SareaName = sareaName;
		}
	}
}
