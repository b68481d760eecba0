/*
 * Top-level contract for the Prn form: Save, Clear, a status event and one Prn sub-domain.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IUpdatePrnFormPrnDomain IPrnDomain { get;}
    }
}
