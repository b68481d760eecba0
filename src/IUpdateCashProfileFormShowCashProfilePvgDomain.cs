/*
 * Pvg data is loaded for one cash profile id into a DataTable Source with named key and value
 * columns. Lookups return every account type and payment scheme, or a single one by id, plus
 * article information by article id.
 */
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormShowCashProfilePvgDomain
	{
		void LoadDataIntoDataSet(int cashProfileId);

		AccountType[] GetAccountTypes();
		PaymentScheme[] GetPaymentSchemes();

		ArtInfo GetArticleInformation(int artId);
		AccountType GetAccountType(int accountTypeId);
		PaymentScheme GetPaymentScheme(int paymentSchemeId);

		DataTable Source { get; }
		string CashProfilePvgKeyColumnName { get; }
		string CashProfilePvgValueColumnName { get; }
	}
}
