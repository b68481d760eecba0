/*
 * Mutable settings of one account type: an id, a name, an AccountTypes value, an AccountKind value
 * and a Money maximum credit. The properties pass values straight through.
 */
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class AccountType
	{
		#region > Fields <

		private int id;
		private string name;
		/// <summary>
		/// The field's enum is the plural AccountTypes, a type distinct from this AccountType
		/// class.
		/// </summary>
		private AccountTypes type;
		private AccountKind kind;
		private Money maxCredit;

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

		public AccountTypes Type
		{
			get { return type; }
			set { type = value; }
		}

		public AccountKind Kind
		{
			get { return kind; }
			set { kind = value; }
		}

		public Money MaxCredit
		{
			get { return maxCredit; }
			set { maxCredit = value; }
		}

		#endregion > Properties <
	}
}
