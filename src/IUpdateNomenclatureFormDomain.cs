/*
 * Top-level contract for the nomenclature form: Save and Clear, a status event, and six
 * sub-domains. These cover the nomenclature itself, TaxGrp, offer, PrcLevel and ModGrp data, and
 * the nested pack form.
 */
using System.Windows.Forms;

using System.Data.SqlClient;

using Microsoft.Win32;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IUpdateNomenclatureFormNomenclatureDomain INomenclatureDomain { get; }
        IUpdateNomenclatureFormTaxGrpDomain ITaxGrpDomain { get; }
        IUpdateNomenclatureFormOfferDomain IOfferDomain { get;}
        IUpdateNomenclatureFormPrcLevelDomain IPrcLevelDomain { get;}
        IUpdateNomenclatureFormModGrpDomain IModGrpDomain { get; }
        IUpdatePackFormDomain IUpdatePackFormDomain { get; }
    }
}
