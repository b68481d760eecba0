/*
 * Parent domain for the number edit form, wrapping a single numbers child domain. It exposes that
 * child through the form interface and passes both base class clearing hooks straight to it, so
 * clearing the parent resets the child's found flag and empties the shared NUMBERS table.
 */
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Описывает boss домен для формы UpdateNumbersForm.
	/// </summary>
	internal class UpdateNumbersFormParentDomain:ParentBaseDamain, IUpdateNumbersFormDomain
	{
		private UpdateNumbersFormNumbersChildDomain numbersChildDomain;

		public UpdateNumbersFormParentDomain(
			UpdateNumbersFormNumbersChildDomain numbersChildDomain)
		{
			this.numbersChildDomain = numbersChildDomain;
		}
		
		#region Implement property of IUpdateNumbersFormDomain interface
		IUpdateNumbersFormNumbersDomain IUpdateNumbersFormDomain.INumbersDomain
		{
			get
			{
				return numbersChildDomain;
			}
		}
		#endregion

		#region Implement methods of the BaseDomain
		protected override void ClearDomainSources()
		{
			numbersChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			numbersChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion
	}
}
