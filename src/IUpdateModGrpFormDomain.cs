/*
 * Top-level contract for the ModGrp form: Save, Clear, a status event and a single ModGrp
 * sub-domain.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateModGrpFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IUpdateModGrpFormModGrpDomain IModGrpDomain { get;}
    }
}
