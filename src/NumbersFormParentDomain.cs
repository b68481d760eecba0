/*
 * Groups the domains behind the numbers list form. It holds the numbers child domain and the
 * update form's parent domain, both supplied through the constructor and never replaced, and hands
 * each out through the form interface. The base class clearing hooks are forwarded to the numbers
 * child only.
 */
using QuaneRen.MP2003.Globals;
using ModificationManager = QuaneRen.MP2003.SAManager.Domain.ModificationManager;
using Log=QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Описывает boss домен для формы NumbersForm.
	/// </summary>
	internal class NumbersFormParentDomain:ParentBaseDamain, INumbersFormDomain
	{
		private NumbersFormNumbersChildDomain numbersChildDomain;
		private UpdateNumbersFormParentDomain updateNumbersFormDomain;

		public NumbersFormParentDomain(
			NumbersFormNumbersChildDomain numbersChildDomain,
			UpdateNumbersFormParentDomain updateNumbersFormDomain)
		{
			this.numbersChildDomain = numbersChildDomain;
			this.updateNumbersFormDomain = updateNumbersFormDomain;
		}
		
		#region Implement property of INumbersFormDomain interface
		INumbersFormNumbersDomain INumbersFormDomain.INumbersDomain
		{
			get
			{
				return numbersChildDomain;
			}
		}

		IUpdateNumbersFormDomain INumbersFormDomain.IUpdateNumbersFormDomain
		{
			get
			{
				return updateNumbersFormDomain;
			}
		}
		#endregion

		#region Implement methods of the BaseDomain
		/// <summary>
		/// Only the numbers child is cleared from here; the update form domain held beside it is
		/// not touched by either hook.
		/// </summary>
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
