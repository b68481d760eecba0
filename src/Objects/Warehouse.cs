/*
 * Warehouse record whose equality and hash code rest on Id alone.
 */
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

		/// <summary>
		/// Two warehouses with the same id but different names are equal. A null obj or an object
		/// of another type gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			Warehouse other = obj as Warehouse;
			return other != null && other.id == id;
		}

		/// <summary>
		/// Returns the id itself, which keeps it consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return id;
		}
	}
}
