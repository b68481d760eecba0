using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Keeps a copy of MainDataSet with the changes of the last save, from which
	/// the child domains update their sources (DataSet.&lt;TABLE&gt;.GetChanges()).
	/// </summary>
	internal class ModificationManager
	{
		private static ModificationManager instance;
		private MainDataSet dataSet;

		private ModificationManager()
		{
			dataSet = new MainDataSet();
		}

		/// <summary>
		/// Creates the single instance on first call and returns that same one afterwards.
		/// </summary>
		public static ModificationManager GetInstance()
		{
			if (instance == null)
			{
				instance = new ModificationManager();
			}
			return instance;
		}

		public MainDataSet DataSet
		{
			get
			{
				return dataSet;
			}
		}

		public void CopyDataSet(MainDataSet mainDataSet)
		{
			Log.Write("CopyDataSet()", Log.MessageType.Debug, this);
			// Replaces the held set with a copy, so later edits to mainDataSet do not reach it.
			dataSet = (MainDataSet)mainDataSet.Copy();
		}

		public void ResetChanges()
		{
			Log.Write("ResetChanges()", Log.MessageType.Debug, this);
			// Clears rows but keeps the same set object.
			dataSet.Clear();
		}
	}
}
