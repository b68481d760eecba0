// Stand-in for the real client-import plug-in (outside code): reads the clients of the text file that the
// setting ImportClientFile names, one "client name;client group id" a line, and writes them to CLNT
// through the database of the environment it is handed.
using System.Configuration;
using System.IO;

using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.MP2003.SAManager.Domain.Import;

namespace QuaneRen.ClientImport
{
	public class TextClientImport : IClientImport
	{
		public void Run(IImportEnvironment importEnvironment)
		{
			DBManager dataBase = importEnvironment.DataBase;
			importEnvironment.ShowSplash();
			dataBase.BeginTransaction();
			try
			{
				foreach (string line in File.ReadAllLines(ConfigurationManager.AppSettings["ImportClientFile"]))
				{
					string[] fields = line.Split(';');
					importEnvironment.SetSplashText(fields[0]);
					dataBase.ExecuteNonQuery(string.Format(
						"INSERT INTO CLNT (CLNTID, CLNTNAME, CLNTGRPID, LOCKED, DELFLAG, UPDATENUM) VALUES ({0}, '{1}', {2}, 0, 0, 0)",
						dataBase.GetLatestPrimatyKey("CLNT", "CLNTID"), fields[0].Replace("'", "''"), int.Parse(fields[1])));
				}
				dataBase.EndTransaction();
			}
			catch
			{
				dataBase.RollBackransaction();
				throw;
			}
			finally
			{
				importEnvironment.HideSplash();
			}
		}
	}
}
