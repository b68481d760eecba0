namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class Warehouse
	{
		#region > Fields <

		private int id;
		private string name;

		#endregion > Fields <

		#region > Properties <

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		#endregion > Properties <
	}
}
