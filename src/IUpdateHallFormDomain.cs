/*
 * Top-level contract for the hall form: Save and Clear, a status event, and five sub-domains for
 * halls, Sareas, places, PrnSchemes and the nested place form.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IUpdateHallFormHallDomain IHallDomain { get;}
        IUpdateHallFormSareaDomain ISareaDomain { get;}
        IUpdateHallFormPlaceDomain IPlaceDomain { get; }
        IUpdatePlaceFormDomain IUpdatePlaceFormDomain { get; }
        IUpdateHallFormPrnSchemeDomain IPrnSchemeDomain { get;}

    }
}
