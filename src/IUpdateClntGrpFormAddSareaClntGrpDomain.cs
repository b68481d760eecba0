/*
 * Links a Clnt group to a Sarea; the disc and bonus ids are nullable.
 */
using System;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormAddSareaClntGrpDomain
	{
		void Add(int clntGrpId, int sAreaId, Nullable<int> discId, Nullable<int> bonusId);
	}
}
