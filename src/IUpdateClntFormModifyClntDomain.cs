/*
 * Modifies a Clnt by id using the add arguments; the company id, birthday and property group id
 * stay nullable.
 */
using System;
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntFormModifyClntDomain
	{
		void Modify(int clntId, string clntName, int clntGrpId, Nullable<int> companyId, Nullable<DateTime> clntBirthday, bool locked, string clntEmail, string clntPhone, Nullable<int> propertyGrpId);
	}
}
