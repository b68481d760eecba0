/*
 * Maps an article group code and name onto GroupInfo's GroupId and GroupName.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class ArticleGroupInformation : GroupInfo
	{
		public ArticleGroupInformation(int artGroupCode, string artGroupName)
		{
			GroupId = artGroupCode;
			GroupName = artGroupName;
		}
	}
}
