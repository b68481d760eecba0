namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Типы входных устройств.
    /// </summary>
    public enum InputDeviceType
    {
        /// <summary>
        /// Сканер штрих кодов.
        /// </summary>
        BarCodeScaner,
        /// <summary>
        /// Устройство чтения карт магнитной.
        /// </summary>
        CardReader,
        /// <summary>
        /// Tenкey mode reader.
        /// </summary>
        TMReader,
        /// <summary>
        /// Считыватель бесконтактных проксимити карт.
        /// </summary>
        ProximityCardReader,
        /// <summary>
        /// Дистанционное управление на основе радио сигналов.
        /// </summary>
        RemoteDevice
    }
}
