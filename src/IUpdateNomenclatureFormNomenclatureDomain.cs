/*
 * Central nomenclature sub-domain. It backs up and restores the ExBarc table, sets a default pack,
 * and answers Art, pack name and pack price lookups. It also hands out show, add, modify, restore
 * and delete parts.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormNomenclatureDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void BackUpExBarcTable();
        void RestoreExBarcTable();

        void SetDefaultPack(int packId);

        /// <summary>
        /// GetArtInfo is overloaded: the int form takes an Art code and the string form takes an
        /// Art name.
        /// </summary>
        ArtInfo GetArtInfo(int artCode);
        ArtInfo GetArtInfo(string artName);
        string GetPackName(int packId);
        /// <summary>
        /// The price is looked up by the pair of pack id and PrcLevel id and returned as a decimal.
        /// </summary>
        decimal GetPackPrice(int packId, int prcLevelId);

        /// <summary>
        /// Column names for the pack price data are exposed as strings so callers can address those
        /// columns by name.
        /// </summary>
        string PackPrcPackIdColumnName { get; }
        string PackPrcPrcLevelIdColumnName { get;}

        IUpdateNomenclatureFormShowNomenclatureDomain IShowDomain { get;}
        IUpdateNomenclatureFormAddNomenclatureDomain IAddDomain { get; }
        IUpdateNomenclatureFormModifyNomenclatureDomain IModifyDomain { get; }
        IUpdateNomenclatureFormRestoreNomenclatureDomain IRestoreDomain { get; }
        IUpdateNomenclatureFormDeleteNomenclatureDomain IDeleteDomain { get; }

    }
}
