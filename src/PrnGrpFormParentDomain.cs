/*
 * Holds the PrnGrp, Grp, Art and ArtPrnGrp child domains of the printer group form, plus its
 * update domain, and returns each through the matching interface property. Clearing requests from
 * the base class are passed to the four children in a fixed order; the update domain is only
 * exposed.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class PrnGrpFormParentDomain:ParentBaseDamain,IPrnGrpFormDomain
	{
		private PrnGrpFormPrnGrpChildDomain prnGrpFormPrnGrpDomain;
		private PrnGrpFormGrpChildDomain prnGrpFormGrpDomain;
		private PrnGrpFormArtChildDomain  prnGrpFormArtDomain;
		private PrnGrpFormArtPrnGrpChildDomain prnGrpFormArtPrnGrpDomain;
		private UpdatePrnGrpFormParentDomain updatePrnGrpFormParentDomain;

		/// <summary>
		/// Every domain is supplied from outside and kept as given; no child is created here.
		/// </summary>
		public PrnGrpFormParentDomain(PrnGrpFormPrnGrpChildDomain prnGrpFormPrnGrpDomain, 
			PrnGrpFormGrpChildDomain prnGrpFormGrpDomain,
			PrnGrpFormArtChildDomain prnGrpFormArtDomain,
			PrnGrpFormArtPrnGrpChildDomain prnGrpFormArtPrnGrpDomain,
			UpdatePrnGrpFormParentDomain updatePrnGrpFormParentDomain)
		{
			this.prnGrpFormPrnGrpDomain = prnGrpFormPrnGrpDomain;
			this.prnGrpFormGrpDomain = prnGrpFormGrpDomain;
			this.prnGrpFormArtDomain = prnGrpFormArtDomain;
			this.prnGrpFormArtPrnGrpDomain = prnGrpFormArtPrnGrpDomain;
			this.updatePrnGrpFormParentDomain = updatePrnGrpFormParentDomain;
		}

		#region IPrnGrpFormDomain Members

		IPrnGrpFormPrnGrpDomain QuaneRen.MP2003.SAManager.Domain.IPrnGrpFormDomain.IPrnGrpDomain
		{
			get
			{
				return prnGrpFormPrnGrpDomain;
			}
		}

		IPrnGrpFormGrpDomain QuaneRen.MP2003.SAManager.Domain.IPrnGrpFormDomain.IGrpDomain
		{
			get
			{
				return prnGrpFormGrpDomain;
			}
		}

		IPrnGrpFormArtDomain QuaneRen.MP2003.SAManager.Domain.IPrnGrpFormDomain.IArtDomain
		{
			get
			{
				return prnGrpFormArtDomain;
			}
		}

		IPrnGrpFormArtPrnGrpDomain QuaneRen.MP2003.SAManager.Domain.IPrnGrpFormDomain.IArtPrnGrpDomain
		{
			get
			{
				return prnGrpFormArtPrnGrpDomain;
			}
		}

		IUpdatePrnGrpFormDomain QuaneRen.MP2003.SAManager.Domain.IPrnGrpFormDomain.IUpdatePrnGrpFormDomain
		{
			get
			{
				return updatePrnGrpFormParentDomain;
			}
		}

		#endregion

		protected override void ClearDomainSources()
		{
			prnGrpFormPrnGrpDomain.ClearSource();
			prnGrpFormGrpDomain.ClearSource();
			prnGrpFormArtDomain.ClearSource();
			prnGrpFormArtPrnGrpDomain.ClearSource();
		}

		/// <summary>
		/// Each child empties its own tables in the shared main data set, in the same order that
		/// ClearDomainSources uses.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			prnGrpFormPrnGrpDomain.ClearUsedMainDataSetTables();
			prnGrpFormGrpDomain.ClearUsedMainDataSetTables();
			prnGrpFormArtDomain.ClearUsedMainDataSetTables();
			prnGrpFormArtPrnGrpDomain.ClearUsedMainDataSetTables();
		}
	}
}
