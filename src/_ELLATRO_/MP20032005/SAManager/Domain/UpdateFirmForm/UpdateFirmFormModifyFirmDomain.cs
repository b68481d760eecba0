using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.Market.DriverAccess;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateFirmFormModifyFirmDomain
    {
        void Modify(int firmId, string firmName, string firmAddress, string docPrefix, string taxIdentNum, string registryNum, string phones, string mailAddr, string sertificateNum, Currency currency, LoyaltyClub loyaltyClub, bool? askPinCode, List<Warehouse> warehouses);
    }
}
