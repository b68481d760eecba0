/*
 * Top-level contract for the PrnGrp form: Save and Clear, a status event, and sub-domains for
 * PrnGrps, Sareas, Prns and PrnPrnGrp entries.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IUpdatePrnGrpFormPrnGrpDomain IPrnGrpDomain { get;}
        IUpdatePrnGrpFormSareaDomain ISareaDomain { get;}
        IUpdatePrnGrpFormPrnDomain IPrnDomain { get;}
        IUpdatePrnGrpFormPrnPrnGrpDomain IPrnPrnGrpDomain { get;}
    }
}
