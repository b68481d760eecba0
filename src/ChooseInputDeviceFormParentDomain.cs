/*
 * Gathers the device-choosing form's domain logic behind one parent object. It hands out the
 * single input-device child domain through IInputDevicesDomain, and it forwards both clearing
 * hooks of the base class to that child.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for ChooseInputDeviceFormParentDomain.
	/// </summary>
	internal class ChooseInputDeviceFormParentDomain: ParentBaseDamain, IChooseInputDeviceFormDomain
	{
		private ChooseInputDeviceFormInputDeviceChildDomain inputDeviceChildDomain;

		public ChooseInputDeviceFormParentDomain(ChooseInputDeviceFormInputDeviceChildDomain inputDeviceChildDomain)
		{
			this.inputDeviceChildDomain = inputDeviceChildDomain;
		}		

		#region IChooseInputDeviceFormDomain Members

		IChooseInputDeviceFormInputDevicesDomain IChooseInputDeviceFormDomain.IInputDevicesDomain
		{
			get { return inputDeviceChildDomain; }
		}

		#endregion

		#region Protected methods

		protected override void ClearDomainSources()
		{
			// Clearing the child resets its cached driver list to an empty array, so Source does
			// not return stale drivers after a clear.
			inputDeviceChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			inputDeviceChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
