/*
 * Checks the connection with the static TryToConnect before running the schema update, then
 * connects and logs in a single DomainsManager instance and uses its form domains to list firms,
 * add and save a unit, and read the units back. It returns 1 if the connection check or the login
 * fails, and 0 otherwise.
 */
using System;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Example
{
	/// <summary>
	/// Plays the SAManager UI's part: makes the database current, connects, logs in,
	/// lists the firms, adds a unit, saves, and prints what it reads back.
	/// Usage: mono Example.exe [scriptPath] [password]
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			// Each argument defaults on its own, so with one argument only the script path is
			// overridden and the password keeps its default.
			string scriptPath = args.Length > 0 ? args[0] : "db";
			string password = args.Length > 1 ? args[1] : "admin";
			string error;
			if (!DomainsManager.TryToConnect(out error))
			{
				Console.WriteLine("Cannot connect: " + error);
				return 1;
			}
			DomainsManager.UpdateDataBaseVersion(1, scriptPath);
			Console.WriteLine("Database version " + DomainsManager.GetDataBaseInfo().BaseVersion.Hi);

			DomainsManager manager = DomainsManager.GetInstance();
			manager.Connect();
			if (!manager.Login(password))
			{
				Console.WriteLine("Login refused");
				return 1;
			}
			Console.WriteLine("Logged in as " + manager.CurrentSAUserDomain.GetUserName());

			IParentFormShowFirmDomain firms = manager.ParentFormDomain.IFirmDomain.IShowDomain;
			firms.LoadData();
			Console.WriteLine("Firms:");
			foreach (DataRow row in firms.Source.Rows)
				Console.WriteLine("  " + row[firms.FirmIdColumnName] + " " + row[firms.FirmNameColumnName]);

			// Suffixing the current time, so that 14:05:09 gives kg140509, makes the name differ
			// between runs started in different seconds.
			string unitName = "kg" + DateTime.Now.ToString("HHmmss");
			IUpdateUnitFormDomain updateUnitForm = manager.UnitFormDomain.IUpdateUnitFormDomain;
			updateUnitForm.IUnitDomain.IAddDomain.Add(unitName, "kilogram");
			updateUnitForm.Save();

			IUnitFormShowUnitDomain units = manager.UnitFormDomain.IUnitDomain.IShowDomain;
			units.LoadNotDeletedData(1000);
			Console.WriteLine("Units:");
			foreach (DataRow row in units.Source.Rows)
				Console.WriteLine("  " + row[units.UnitIdColumnName] + " " + row[units.UnitNameColumnName]);
			// Looks the new unit up by the same name passed to Add above.
			UnitInfo unit = updateUnitForm.IUnitDomain.GetUnitInfo(unitName);
			Console.WriteLine("Read back: " + unit.UnitId + " " + unit.UnitName + " (" + unit.UnitFullName + ")");
			manager.Disconnect();
			return 0;
		}
	}
}
