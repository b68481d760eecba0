/*
 * Parent domain for the update external group form. It exposes its single child domain through
 * IUpdateExtGrpFormDomain and passes both clearing hooks on to it.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	///  Класс, обрабатывающий параметры обьекта UpdateExtGrp_Form для
	///  Родительского Домена
	/// </summary>
	internal class UpdateExtGrpFormParentDomain : ParentBaseDamain, IUpdateExtGrpFormDomain
	{
		private UpdateExtGrpFormExtGrpChildDomain extGrpChildDomain;

		public UpdateExtGrpFormParentDomain(UpdateExtGrpFormExtGrpChildDomain extGrpChildDomain)
		{
			this.extGrpChildDomain = extGrpChildDomain;
		}

		/// <summary>
		/// Resets the child's cached ExtGrpInfo.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.extGrpChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.extGrpChildDomain.ClearUsedMainDataSetTables();
		}

		#region IUpdateExtGrpFormDomain Members

		IUpdateExtGrpFormExtGrpDomain IUpdateExtGrpFormDomain.IExtGrpDomain
		{
			get
			{
				return this.extGrpChildDomain;
			}
		}

		#endregion
	}
}
