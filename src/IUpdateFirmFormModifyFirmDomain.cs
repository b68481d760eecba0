/*
 * Declares one call that writes a firm's edited fields, with each field passed as a separate
 * argument.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateFirmFormModifyFirmDomain
    {
        /// <summary>
        /// askPinCode is a bool?, so null is a legal third value beside true and false.
        /// </summary>
        void Modify(int firmId, string firmName, string firmAddress, string docPrefix, string taxIdentNum, string registryNum, string phones, string mailAddr, string sertificateNum, Currency currency, LoyaltyClub loyaltyClub, bool? askPinCode, List<Warehouse> warehouses);
    }
}
