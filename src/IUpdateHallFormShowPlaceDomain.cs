/*
 * Declares loading the places of one hall for a given UserActionType and exposes them as a
 * BindingList of PlaceInfo.
 */
using System.Windows.Forms;
using System.ComponentModel;

using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormShowPlaceDomain
    {
        void LoadRecordsIntoDataSet(int hallId, UserActionType userActionType);
        /// <summary>
        /// BindingList raises list-change notifications, so bound controls see items being added
        /// and removed.
        /// </summary>
        BindingList<PlaceInfo> Source { get; }
    }
}
