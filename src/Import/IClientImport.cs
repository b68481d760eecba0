/*
 * Declares an import whose Run receives the environment holding the owner form, database and
 * splash controls.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Import
{
	public interface IClientImport
	{
		void Run(IImportEnvironment importEnvironment);
	}

}
