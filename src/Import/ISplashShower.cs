/*
 * Declares the same four splash operations as IImportEnvironment, without an owner form or
 * database access.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain.Import
{
    public interface ISplashShower
    {
        void ShowSplash();
        void HideSplash();
        void SetSplashText(string message);
        void SetSplashOwner(Form owner);
    }
}
