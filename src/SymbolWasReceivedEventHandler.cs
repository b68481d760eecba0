namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Делегат обработчика собития получения символа от устройства ввода.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e">Аргумент делегата. Содержит в себе символ, полученый от устройства ввода.</param>
    public delegate void SymbolWasReceivedEventHandler(object sender, InputSubsystemSymbolEventArgs e);
}
