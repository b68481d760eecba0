using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain.Import
{
	/// <summary>
	/// Environment given to a client-import plug-in: the owner form, the database
	/// and the splash shower of the calling form.
	/// </summary>
	internal class ImportEnvironment : IImportEnvironment
	{
		private readonly Form owner;
		private readonly DBManager dataBase;
		private readonly ISplashShower splashShower;

		public ImportEnvironment(Form owner, DBManager dataBase, ISplashShower splashShower)
		{
			this.owner = owner;
			this.dataBase = dataBase;
			this.splashShower = splashShower;
		}

		#region IImportEnvironment
		/// <summary>
		/// Members are implemented explicitly, so they can be reached only through an
		/// IImportEnvironment reference.
		/// </summary>
		Form IImportEnvironment.Owner
		{
			get { return owner; }
		}

		DBManager IImportEnvironment.DataBase
		{
			get { return dataBase; }
		}

		void IImportEnvironment.ShowSplash()
		{
			splashShower.ShowSplash();
		}

		void IImportEnvironment.HideSplash()
		{
			splashShower.HideSplash();
		}

		void IImportEnvironment.SetSplashText(string message)
		{
			splashShower.SetSplashText(message);
		}

		/// <summary>
		/// The parameter hides the field of the same name; only the splash owner changes, and Owner
		/// keeps its constructed value.
		/// </summary>
		void IImportEnvironment.SetSplashOwner(Form owner)
		{
			splashShower.SetSplashOwner(owner);
		}
		#endregion
	}
}
