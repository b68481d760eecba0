/*
 * Combines a numbers lookup by name with show, add and modify parts, along with the start, finish
 * and status events.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNumbersFormNumbersDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        /// <summary>
        /// Returns a NumbersInfo for a name, whereas the show part loads by id.
        /// </summary>
        NumbersInfo GetNumbersInfoByNumberName(string numberName);

        IUpdateNumbersFormShowNumbersDomain IShowDomain { get;}
        IUpdateNumbersFormAddNumbersDomain IAddDomain { get; }
        IUpdateNumbersFormModifyNumbersDomain IModifyDomain { get; }
    }
}
