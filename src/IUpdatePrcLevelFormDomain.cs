/*
 * Top-level contract for the PrcLevel form: Save, Clear, a status event and one PrcLevel
 * sub-domain.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrcLevelFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        
        void Save();
        void Clear();

        IUpdatePrcLevelFormPrcLevelDomain IPrcLevelDomain { get; }
    }
}
