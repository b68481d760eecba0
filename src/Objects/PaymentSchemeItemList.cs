/*
 * Named List of PaymentSchemeItem with no added members.
 */
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class PaymentSchemeItemList : List<PaymentSchemeItem>
	{
	}
}
