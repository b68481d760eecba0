using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaneRen.MP2003.SAManager.Domain.Tests
{
	/// <summary>
	/// The test database (SAMANAGER_CONNECTION, made empty by test.sh), brought to the current
	/// version by the project's own UpdateDataBaseVersion, and the one DomainsManager, logged in as
	/// the first administrator that db/1.sql makes.
	/// </summary>
	public static class DataBase
	{
		public const ushort Version = 1;
		public const string AdminPassword = "admin";

		public static string ScriptPath
		{
			get
			{
				// SAMANAGER_SCRIPTS, when set, takes the place of searching upward from the test
				// binaries for a db folder.
				string path = Environment.GetEnvironmentVariable("SAMANAGER_SCRIPTS");
				if (path != null)
					return path;
				DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
				while (!Directory.Exists(Path.Combine(dir.FullName, "db")))
					dir = dir.Parent;
				return Path.Combine(dir.FullName, "db");
			}
		}

		/// <summary>
		/// One manager is shared by every test, so each test sees the login and pending state the
		/// others leave behind; the assembly attribute turns off parallel runs for this reason.
		/// </summary>
		static DomainsManager manager;

		/// <summary>DomainsManager as the UI gets it: current database, connected, logged in.</summary>
		public static DomainsManager LoggedIn()
		{
			if (manager == null)
			{
				// This runs once, before the first connection, so every test meets the schema of
				// Version; later calls return the cached manager untouched.
				DomainsManager.UpdateDataBaseVersion(Version, ScriptPath);
				manager = DomainsManager.GetInstance();
				manager.Connect();
				Assert.True(manager.Login(AdminPassword));
			}
			return manager;
		}

		/// <summary>A fresh read of the database, apart from the DataSet the domains share.</summary>
		public static System.Data.DataTable Read(string sql)
		{
			return DBManager.GetInstance().GetDir(sql);
		}
	}
}
