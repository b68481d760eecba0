/*
 * Declares loading one Art and its packs from an Art id and an int delflag, exposing the Art as an
 * ArtInfo and the packs with column-name properties.
 */
using System.Data;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormShowNomenclatureDomain
    {
        void LoadRecordsIntoDataSet(int artId, int delflag);

        ArtInfo ArtSource { get;}
        /// <summary>
        /// A DataView lets callers sort or filter the pack rows without changing the underlying
        /// table.
        /// </summary>
        DataView PackSource { get; }

        string PackArtIdColumName { get;}
        string PackPackIdColumnName { get;}
        string PackUnitIdColumName { get;}
        string PackPackNameColumName { get; }
        string PackIsDefasultColumName { get; }
    }
}
