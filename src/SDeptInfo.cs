/*
 * Mutable class for a department: its id, the SAreaId it belongs to, its name and a deletion flag,
 * with no checks.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class SDeptInfo
	{
		#region > Declares <

		private int   sDeptId;
		/// <summary>
		/// Plain int, so every department carries an area id, 0 until set.
		/// </summary>
		private int   sAreaId;
		private string sDeptName;
		private bool   delflag;

		#endregion > Declares <

		#region > Properties <
		
		public int SDeptId
		{
			get { return sDeptId; }
			set { sDeptId = value; }
		}

		public int SAreaId
		{
			get { return sAreaId; }
			set { sAreaId = value; }
		}

		public string SDeptName
		{
			get { return sDeptName; }
			set { sDeptName = value; }
		}
		
		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
