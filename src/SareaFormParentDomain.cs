/*
 * Bundles the area form's child domain and the update-area parent domain behind ISareaFormDomain,
 * and hands out each one through its interface property. When the base class clears sources or
 * main data set tables, only the area child domain is cleared. The update domain passed in is left
 * untouched here.
 */
using Microsoft.Win32;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for SareaFormParentDomain.
	/// </summary>
	internal class SareaFormParentDomain : ParentBaseDamain, ISareaFormDomain
	{
		private SareaFormSareaChildDomain sareaChildDomain;
		private UpdateSareaFormParentDomain updateSareaParentDomain;

		public SareaFormParentDomain(SareaFormSareaChildDomain sareaChildDomain,
			UpdateSareaFormParentDomain updateSareaParentDomain)
		{
			this.sareaChildDomain = sareaChildDomain;
			this.updateSareaParentDomain = updateSareaParentDomain;
		}
		#region ISareaFormDomain Members

		ISareaFormSareaDomain ISareaFormDomain.ISarea
		{
			get
			{
				return sareaChildDomain;
			}
		}

		IUpdateSareaFormDomain ISareaFormDomain.IUpdateSareaFormDomain
		{
			get
			{
				return updateSareaParentDomain;
			}
		}
		#endregion

		protected override void ClearDomainSources()
		{
			sareaChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			sareaChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
