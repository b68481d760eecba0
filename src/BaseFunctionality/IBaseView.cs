using System;

namespace QuaneRen.MP2003.SAManager.Domain.BaseFunctionality
{
    /// <summary>
    /// Contract a presenter uses to drive a view: start and stop a progress bar, set its caption
    /// and show messages.
    /// </summary>
    public interface IBaseView
    {
        /// <summary>
        /// Запуск ProgressBar
        /// </summary>
        void StartProgress();
        /// <summary>
        /// Остановка ProgressBar
        /// </summary>
        void StopProgress();
        /// <summary>
        /// Установка текста
        /// </summary>
        /// <param name="message">Сообщени, которое будет выводиться перед ProgressBar</param>
        void SetText(string message);
        /// <summary>
        /// Создание сообщения
        /// </summary>
        /// <param name="text">Текст сообщения</param>
        void ShowMessage(string text);
        /// <summary>
        /// Событие инициализации
        /// </summary>
        event EventHandler Sart;
    }
}
