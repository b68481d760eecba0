/*
 * Contract for reading input devices: scanning is started and stopped by explicit calls, key
 * presses are fed in one character at a time, and each reader type reports through its own info
 * event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IDeviceManagerDomain
    {
        event InfoEventHandler ErrorOccured;
        event InfoEventHandler BarcodeScanerDataWereReceived;
        event InfoEventHandler CardReaderDataWereReceived;
        event InfoEventHandler TMKeyReaderDataWereReceived;
        event InfoEventHandler ProximityCardReaderDataWereReceived;
        void StartScaningDevices();
        void StopScaningDevices();
        void OnKeyDown(char symbol);
        string BarcCodeScanerPrefix { set; }
    }
}
