/*
 * Declares adding, modifying and restoring a Prn, each from a PrnInfo. No delete call is declared.
 */
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnFormUpdatePrnDomain
    {
        void Add(PrnInfo prnInfo);
        void Modify(PrnInfo prnInfo);
        void Restore(PrnInfo prnInfo);
    }
}
