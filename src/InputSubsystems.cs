namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Подсистемы классов ввода.
    /// </summary>
    public enum InputSubsystems
    {
        /// <summary>
        /// Подсистема отвечает за идентификацию пользователя.
        /// </summary>
        UserAuthentication,
        /// <summary>
        /// Подсистема отвечает за ввод товара по штрихкоду овара.
        /// </summary>
        InputBarCode,
        /// <summary>
        /// Подсистема отвечает за ввод товара по номеру карты.
        /// </summary>
        InputCardNumber
    }
}
