/*
 * Pairs a Clear call with the part that lists input devices.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IChooseInputDeviceFormDomain
    {
        void Clear();
        IChooseInputDeviceFormInputDevicesDomain IInputDevicesDomain { get;}
    }
}
