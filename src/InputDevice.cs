/*
 * Read-only description of one input device: an id, a name, an InputDeviceType and a Port. All
 * four are fixed by the constructor.
 */
using QuaneRen.Devices;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// An input device of this workplace (a row of LOCALSAMGRDEVICE) as DeviceManagerDomain opens it.
    /// </summary>
    internal class InputDevice
    {
        private readonly int id;
        private readonly string name;
        private readonly InputDeviceType type;
        private readonly Port port;

        /// <summary>
        /// Parameter names differ from the properties they fill: deviceId becomes Id and
        /// devicesPort becomes Port. No argument is checked, so a null name or Port is kept as
        /// given.
        /// </summary>
        public InputDevice(int deviceId, string deviceName, InputDeviceType inputDeviceType, Port devicesPort)
        {
            this.id = deviceId;
            this.name = deviceName;
            this.type = inputDeviceType;
            this.port = devicesPort;
        }

        public int Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public InputDeviceType Type
        {
            get { return type; }
        }

        public Port Port
        {
            get { return port; }
        }
    }
}
