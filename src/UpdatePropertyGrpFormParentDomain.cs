/*
 * Groups the domains behind the property-group edit form: four child domains for the group row and
 * its string, number and binary property rows, plus three chooser-form domains. Each
 * IUpdatePropertyGrpFormDomain property returns one of the instances given to the constructor, so
 * callers reach them only through these interfaces. The two clearing overrides fan out to the four
 * child domains in the order group, string, number, binary.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdatePropertyGrpFormParentDomain
	/// </summary>
	internal class UpdatePropertyGrpFormParentDomain : ParentBaseDamain,
		IUpdatePropertyGrpFormDomain
	{
		private UpdatePropertyGrpFormPropertyGrpChildDomain propertyGrpChildDomain;
		private UpdatePropertyGrpFormStrPropertyChildDomain strPropertyChildDomain;
		private UpdatePropertyGrpFormNumPropertyChildDomain numPropertyChildDomain;
		private UpdatePropertyGrpFormBinPropertyChildDomain binPropertyChildDomain;

		private ChooseStringFormParentDomain chooseStringFormParentDomain;
		private ChooseNumberFormParentDomain chooseNumberFormParentDomain;
		private ChooseBinaryDataFormParentDomain chooseBinaryDataFormParentDomain;

		/// <summary>
		/// All seven domains come from the caller; none is created or checked for null here, so a
		/// null argument shows up only when its property or a clearing override is used.
		/// </summary>
		public UpdatePropertyGrpFormParentDomain(
			UpdatePropertyGrpFormPropertyGrpChildDomain 
			propertyGrpChildDomain,
			UpdatePropertyGrpFormStrPropertyChildDomain 
			strPropertyChildDomain,
			UpdatePropertyGrpFormNumPropertyChildDomain 
			numPropertyChildDomain,
			UpdatePropertyGrpFormBinPropertyChildDomain 
			binPropertyChildDomain,
			ChooseStringFormParentDomain 
			chooseStringFormParentDomain,
			ChooseNumberFormParentDomain 
			chooseNumberFormParentDomain,
			ChooseBinaryDataFormParentDomain 
			chooseBinaryDataFormParentDomain)
		{
			this.propertyGrpChildDomain = propertyGrpChildDomain;
			this.strPropertyChildDomain = strPropertyChildDomain;
			this.numPropertyChildDomain = numPropertyChildDomain;
			this.binPropertyChildDomain = binPropertyChildDomain;

			this.chooseStringFormParentDomain = chooseStringFormParentDomain;
			this.chooseNumberFormParentDomain = chooseNumberFormParentDomain;
			this.chooseBinaryDataFormParentDomain = chooseBinaryDataFormParentDomain;
		}

		IUpdatePropertyGrpFormPropertyGrpDomain IUpdatePropertyGrpFormDomain.IPropertyGrpDomain
		{
			get
			{
				return propertyGrpChildDomain;
			}
		}

		IUpdatePropertyGrpFormStrPropertyDomain IUpdatePropertyGrpFormDomain.IStrPropertyDomain
		{
			get
			{
				return strPropertyChildDomain;
			}
		}

		IUpdatePropertyGrpFormNumPropertyDomain IUpdatePropertyGrpFormDomain.INumPropertyDomain
		{
			get
			{
				return numPropertyChildDomain;
			}
		}

		IUpdatePropertyGrpFormBinPropertyDomain IUpdatePropertyGrpFormDomain.IBinPropertyDomain
		{
			get
			{
				return binPropertyChildDomain;
			}
		}

		IChooseStringFormDomain IUpdatePropertyGrpFormDomain.IChooseStringFormDomain
		{
			get
			{
				return chooseStringFormParentDomain;
			}
		}

		IChooseNumberFormDomain IUpdatePropertyGrpFormDomain.IChooseNumberFormDomain
		{
			get
			{
				return chooseNumberFormParentDomain;
			}
		}

		IChooseBinaryDataFormDomain IUpdatePropertyGrpFormDomain.IChooseBinaryDataFormDomain
		{
			get
			{
				return chooseBinaryDataFormParentDomain;
			}
		}

		/// <summary>
		/// Only the four child domains are cleared; the three chooser domains keep their state.
		/// </summary>
		protected override void ClearDomainSources() 
		{
			this.propertyGrpChildDomain.ClearSource();
			this.strPropertyChildDomain.ClearSource();
			this.numPropertyChildDomain.ClearSource();
			this.binPropertyChildDomain.ClearSource();
		}

		/// <summary>
		/// The property-group child empties only PROPERTYGRP and the string child only STRPROPERTY,
		/// so the shared data set is cleared table by table.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.propertyGrpChildDomain.ClearUsedMainDataSetTables();
			this.strPropertyChildDomain.ClearUsedMainDataSetTables();
			this.numPropertyChildDomain.ClearUsedMainDataSetTables();
			this.binPropertyChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
