/*
 * Adds a firm from eight strings, a Currency, a LoyaltyClub, a nullable askPinCode flag and a list
 * of Warehouse objects.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateFirmFormAddFirmDomain
	{
        void Add(string firmName, string firmAddress, string docPrefixfirmName, string taxIdentNum, string registryNum, string phones, string mailAddr, string sertificateNum, Currency currency, LoyaltyClub loyaltyClub, bool? askPinCode, List<Warehouse> warehouses);
    }
}
