/*
 * Gathers what the pack form uses: the pack sub-domain plus domains for choosing PropertyGrp,
 * offer, unit and tare, and the ExBarc form domain. Unlike the hall or offer form contracts, it
 * declares no Save, Clear or status event.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePackFormDomain
    {
        IChoosePropertyGrpFormDomain IChoosePropertyGrpFormDomain { get;}
        IChooseOfferFormDomain IChooseOfferFormDomain { get;}

        IUpdatePackFormPackDomain IPackDomain { get; }

        IChooseUnitFormDomain IChooseUnitDomain { get;}
        IChooseTareFormDomain IChooseTareDomain { get;}
        IExBarcFormDomain IExBarcDomain { get;}
    }
}
