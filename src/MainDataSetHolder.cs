namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Holds the one MainDataSet shared by all domains.
	/// </summary>
	internal static class MainDataSetHolder
	{
		private static MainDataSet mainDataSet;

		public static MainDataSet GetInstance()
		{
			if (mainDataSet == null)
			{
				mainDataSet = new MainDataSet();
			}
			return mainDataSet;
		}
	}
}
