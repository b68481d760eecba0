/*
 * Mutable class for a product group: id, name, optional offer and parent group ids, picture bytes
 * and deletion flag.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public class GroupInfo
	{
		#region > Declares <

		private int groupId;
		private string groupName;
		private int?    offerId;
		/// <summary>
		/// Nullable; nothing here checks that the parent exists or differs from GroupId.
		/// </summary>
		private int?	parentGroupId;
		private byte[]  groupPicture;
		private bool    delflag;

		#endregion > Declares <

		#region > Properties <

		public int GroupId
		{
			get { return groupId; }
			set { groupId = value; }
		}

		public int? OfferId
		{
			get { return offerId; }
			set { offerId = value; }
		}

		public int? ParentGroupId
		{
			get { return parentGroupId; }
			set { parentGroupId = value; }
		}
		
		public string GroupName
		{
			get { return groupName; }
			set { groupName = value; }
		}

		/// <summary>
		/// Returns the stored array itself, so writing into it changes this group's picture.
		/// </summary>
		public byte[] GroupPicture
		{
			get { return groupPicture; }
			set { groupPicture = value; }
		}

		public bool Delflag
		{
			get { return delflag; }
			set { delflag = value; }
		}

		#endregion > Properties <
	}
}
