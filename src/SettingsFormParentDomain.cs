/*
 * Connects the settings form to two domains: the input-device child domain, which holds the
 * configured device list, and the parent domain of the device-choosing form. Both clearing hooks
 * reach only the child domain. Clearing this parent therefore empties the device tables but leaves
 * the choosing domain's driver list unchanged.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for SettingsFormParentDomain.
	/// </summary>
	internal class SettingsFormParentDomain: ParentBaseDamain , ISettingsFormDomain
	{
		private ChooseInputDeviceFormParentDomain сhooseInputDeviceFormParentDomain;
		private SettingsFormInputDeviceChildDomain inputDeviceChildDomain;

		public SettingsFormParentDomain(SettingsFormInputDeviceChildDomain inputDeviceChildDomain, ChooseInputDeviceFormParentDomain сhooseInputDeviceFormParentDomain)
		{
			this.сhooseInputDeviceFormParentDomain = сhooseInputDeviceFormParentDomain;
			this.inputDeviceChildDomain = inputDeviceChildDomain;
		}

		#region ISettingsFormDomain Members

		/// <summary>
		/// Every read returns the same instance passed to the constructor, so the choosing form
		/// keeps its loaded driver list between openings until that domain itself is cleared.
		/// </summary>
		IChooseInputDeviceFormDomain ISettingsFormDomain.IChooseInputDeviceFormDomain
		{
			get { return сhooseInputDeviceFormParentDomain; }
		}

		ISettingsFormInputDeviceDomain ISettingsFormDomain.InputDeviceDomain
		{
			get { return inputDeviceChildDomain; }
		}

		#endregion

		#region Protected methods

		protected override void ClearDomainSources()
		{
			inputDeviceChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			inputDeviceChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
