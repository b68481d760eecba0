/*
 * Declares a presenter contract for applying the latest data modifications and setting a nullable
 * sarea id.
 */
namespace QuaneRen.MP2003.SAManager.Domain.BaseFunctionality
{
	public interface IPresenter
	{
		void ApplyLatestDataModifications(); 
		void SetSareaId(int? sareaId);
	}

}
