/*
 * LoadData takes no arguments; results come back through the Source array.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IChooseInputDeviceFormShowInputDevicesDomain
    {
        void LoadData();
        InputDeviceDriverInfo[] Source { get; }

    }
}
