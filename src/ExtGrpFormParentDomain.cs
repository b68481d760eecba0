/*
 * Combines the four child domains of the extended-group form and the update domain behind one
 * IExtGrpFormDomain, handing each out through its interface property. ClearDomainSources and
 * ClearDomainsUsedMainDataSetTables pass the base class's clearing hooks on to the four child
 * domains. The update domain takes part in neither.
 */
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.UserPermission;


namespace QuaneRen.MP2003.SAManager.Domain
{
	class ExtGrpFormParentDomain : ParentBaseDamain, IExtGrpFormDomain
	{
		ExtGrpFormExtGrpChildDomain extGrpFormExtGrpDomain;
		ExtGrpFormGrpChildDomain extGrpFormGrpDomain;
		ExtGrpFormArtChildDomain extGrpFormArtDomain;
		ExtGrpFormArtExtGrpChildDomain extGrpFormArtExtGrpDomain;
		UpdateExtGrpFormParentDomain updateExtGrpFormParentDomain;
		
		public ExtGrpFormParentDomain
		(
			ExtGrpFormExtGrpChildDomain extGrpFormExtGrpDomain, 
			ExtGrpFormGrpChildDomain extGrpFormGrpDomain, 
			ExtGrpFormArtChildDomain extGrpFormArtDomain,
			ExtGrpFormArtExtGrpChildDomain extGrpFormArtExtGrpDomain,
			UpdateExtGrpFormParentDomain updateExtGrpFormParentDomain
		)
		{
			this.extGrpFormExtGrpDomain = extGrpFormExtGrpDomain;
			this.extGrpFormGrpDomain = extGrpFormGrpDomain;
			this.extGrpFormArtDomain = extGrpFormArtDomain;
			this.extGrpFormArtExtGrpDomain = extGrpFormArtExtGrpDomain;
			this.updateExtGrpFormParentDomain = updateExtGrpFormParentDomain;
		}

		IExtGrpFormExtGrpDomain IExtGrpFormDomain.IExtGrpDomain
		{
			get
			{
				return this.extGrpFormExtGrpDomain;
			}
		}

		IExtGrpFormGrpDomain IExtGrpFormDomain.IGrpDomain
		{
			get
			{
				return extGrpFormGrpDomain;
			}
		}
		
		IExtGrpFormArtDomain IExtGrpFormDomain.IArtDomain
		{
			get
			{
				return this.extGrpFormArtDomain;
			}
		}
		
		IExtGrpFormArtExtGrpDomain IExtGrpFormDomain.IArtExtGrpDomain
		{
			get
			{
				return this.extGrpFormArtExtGrpDomain;
			}
		}

		IUpdateExtGrpFormDomain IExtGrpFormDomain.IUpdateExtGrpFormDomain
		{
			get
			{
				return updateExtGrpFormParentDomain;
			}
		}

		protected override void ClearDomainSources()
		{
			// For the extended-group, group and article children, this nulls the display data, so
			// their Source returns null until the next load.
			extGrpFormExtGrpDomain.ClearSource();
			extGrpFormGrpDomain.ClearSource();
			extGrpFormArtDomain.ClearSource();
			extGrpFormArtExtGrpDomain.ClearSource();
		}
		
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			// The extended-group child empties EXTGRP and ARTEXTGRP here; the group and article
			// children have nothing to clear.
			extGrpFormExtGrpDomain.ClearUsedMainDataSetTables();
			extGrpFormGrpDomain.ClearUsedMainDataSetTables();
			extGrpFormArtDomain.ClearUsedMainDataSetTables();
			extGrpFormArtExtGrpDomain.ClearUsedMainDataSetTables();
		}
	}
}
