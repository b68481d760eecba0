/*
 * Supplies an import with the Form that owns user dialogs, a DBManager, and splash screen
 * operations that mirror ISplashShower's four members.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain.Import
{
    public interface IImportEnvironment
    {
        /// <summary>
        /// используется при отображении пользовательских диалогов
        /// </summary>
        Form Owner { get; }

        DBManager DataBase { get; }

        void ShowSplash();
        void HideSplash();
        void SetSplashText(string message);
        /// <summary>
        /// Takes any Form, so the splash owner can differ from Owner.
        /// </summary>
        void SetSplashOwner(Form owner);
    }
}
