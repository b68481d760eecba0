/*
 * Top-level contract for the numbers form: Save, Clear, a status event and one numbers sub-domain.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNumbersFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IUpdateNumbersFormNumbersDomain INumbersDomain { get;}
    }
}
