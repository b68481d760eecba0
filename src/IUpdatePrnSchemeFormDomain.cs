/*
 * Top-level contract for the PrnScheme form: Save and Clear, a status event, and sub-domains for
 * PrnSchemes, PrnGrps and PrnGrpPrnScheme entries.
 */
using System.Windows.Forms;
using System.Data.SqlClient;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IUpdatePrnSchemeFormPrnSchemeDomain IPrnSchemeDomain { get; }
        IUpdatePrnSchemeFormPrnGrpDomain IPrnGrpDomain { get; }
        IUpdatePrnSchemeFormPrnGrpPrnSchemeDomain IPrnGrpPrnSchemeDomain { get;}
    }
}
