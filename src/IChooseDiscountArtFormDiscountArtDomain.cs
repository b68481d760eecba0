using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with discountArt source
    /// </summary>
    public interface IChooseDiscountArtFormDiscountArtDomain
    {
        /// <summary>
        /// Only start and finish events are declared here, and their handlers receive no arguments.
        /// </summary>
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IChooseDiscountArtFormShowDiscountArtDomain IShowDomain { get;}
    }
}
