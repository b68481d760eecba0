/*
 * Five classes here each keep one profile-keyed value table in a shared MainDataSet, and each
 * serves as both its "show" and "update" domain. LoadDataIntoDataSet must run first: it reads the
 * non-deleted rows for one cash profile through DBManager, keeps them as the Source table and
 * merges them into the shared dataset. Update then finds the row by its (key, cashProfileId) pair
 * in the dataset and either overwrites its value or adds a new row. Nothing in this code writes
 * back to the database, so edits live only in mainDataSet until other code saves them. Any failure
 * is logged and rethrown, and a failed Update also rolls back every pending change in the dataset.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;
	using System.Drawing;
	using QuaneRen.Globals;
	using QuaneRen.MP2003.Globals.CashDesk;
	using QuaneRen.MP2003.SAManager.Domain;
	using QuaneRen.MP2003.SAManager.Domain.Gates;
	using QuaneRen.MP2003.SAManager.Domain.Objects;



	#region Child   CashProfileBPvgChildDomain
	/// <summary>
	/// Runs the load-and-edit cycle for the BPvg table, whose values are byte arrays; a null value
	/// stores a database null.
	/// </summary>
	internal class UpdateCashProfileFormCashProfileBPvgChildDomain : ChildBaseDamain,
		IUpdateCashProfileFormUpdateCashProfileBPvgDomain,
		IUpdateCashProfileFormShowCashProfileBPvgDomain,
		IUpdateCashProfileFormCashProfileBPvgDomain
	{
		
		/// <summary>
		/// Database access object given by the caller; it is used only to read rows in
		/// LoadDataIntoDataSet.
		/// </summary>
		private DBManager			dbManager;
		/// <summary>
		/// Starts as an empty table with the BPvg table name, so Source and ClearSource work before
		/// any load; each load replaces it with the table DBManager returns.
		/// </summary>
		private DataTable			cashProfileBPvgTable;
		/// <summary>
		/// Holds the last debug text written to the log; each call overwrites it, so it keeps no
		/// state between calls.
		/// </summary>
		private string				message;


		/// <summary>
		/// Keeps the shared dataset in the base class (used below as mainDataSet), so all child
		/// domains built on the same MainDataSet read and edit the same tables.
		/// </summary>
		public UpdateCashProfileFormCashProfileBPvgChildDomain( DBManager dbManager, MainDataSet mainDataSet)
			: base( mainDataSet)	
		{
			this.dbManager				= dbManager;
			this.cashProfileBPvgTable	= new DataTable( CashProfileBPvgTableName);
		}
		#region Members: IUpdateCashProfileFormCashProfileBPvgDomain

		/// <summary>
		/// Returns this same object, so the show view and the update view share one Source table
		/// and one dataset.
		/// </summary>
		IUpdateCashProfileFormShowCashProfileBPvgDomain IUpdateCashProfileFormCashProfileBPvgDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Returns this object as well, so an edit through this view changes the rows the show view
		/// loaded into mainDataSet.
		/// </summary>
		IUpdateCashProfileFormUpdateCashProfileBPvgDomain IUpdateCashProfileFormCashProfileBPvgDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileBPvgChildDomain

		/// <summary>
		/// Upsert on the composite key: an existing row has its value replaced, and otherwise a new
		/// row is added; both leave the dataset with pending changes that are not saved here.
		/// </summary>
		void IUpdateCashProfileFormUpdateCashProfileBPvgDomain.Update( int cashProfileId, CashBPvg cashProfileBPvgKey, byte[] cashProfileBPvgValue)
		{
			message	= string.Format( "Update({0},{1})", cashProfileId.ToString(), cashProfileBPvgKey.ToString());
				
			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				// The enum key is cast to int because the typed table stores the key as an int;
				// the lookup sees only rows already in mainDataSet, so a profile that was never
				// loaded always takes the new-row branch.
				MainDataSet.CASHPROFILEBPVGRow	cptayRow = mainDataSet.CASHPROFILEBPVG.FindByCASHPROFILEBPVGKEYCASHPROFILEID( (int)cashProfileBPvgKey, cashProfileId);

				if ( cptayRow != null)
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("labCashProfileInfoUpdatingPaymentScheme"));
					
					// A null array clears the stored value to a database null instead of assigning
					// null to the typed column.
					if ( cashProfileBPvgValue != null)
						cptayRow.CASHPROFILEBPVGVALUE	= cashProfileBPvgValue;
					else
						cptayRow.SetCASHPROFILEBPVGVALUENull();
				}
				else
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("labCashProfileInfoNewPaymentScheme"));

					// The new row is built detached and only joins the table at
					// AddCASHPROFILEBPVGRow, so an exception while filling it leaves no
					// half-filled row in the table.
					MainDataSet.CASHPROFILEBPVGRow	newCptayRow	= mainDataSet.CASHPROFILEBPVG.NewCASHPROFILEBPVGRow();

					newCptayRow.CASHPROFILEID			= cashProfileId;
					newCptayRow.CASHPROFILEBPVGKEY		= (int)cashProfileBPvgKey;

					// With a null value, the new row's value column is simply never assigned.
					if ( cashProfileBPvgValue != null)
						newCptayRow.CASHPROFILEBPVGVALUE	= cashProfileBPvgValue;

					// New rows start with DELFLAG 0, so a later load keeps them, because its
					// filter drops only rows whose DELFLAG is 1; UPDATENUM also starts at 0.
					newCptayRow.DELFLAG					= 0;
					newCptayRow.UPDATENUM				= 0;

					mainDataSet.CASHPROFILEBPVG.AddCASHPROFILEBPVGRow( newCptayRow);
				}
			}
			catch ( Exception e)
			{
				// RejectChanges works on the whole dataset, so it also drops unsaved edits made to
				// other tables, not only the change this call tried.
				mainDataSet.RejectChanges();

				Log.Write( e, this);

				// A bare throw rethrows the same exception with its stack, after the rollback and
				// the log entry.
				throw;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileFormShowCashProfileBPvgDomain

		/// <summary>
		/// Reads one profile's rows from the database and merges them into the shared dataset; the
		/// started and finished events always come as a pair.
		/// </summary>
		void IUpdateCashProfileFormShowCashProfileBPvgDomain.LoadDataIntoDataSet( int cashProfileId)
		{
			message	= String.Format( "LoadDataIntoDataSet({0})", cashProfileId.ToString());

			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasStarted);
				base.SendInfoEventToInterface( DomainResourceManager.GetString("labCashProfileInfoLoadingPaymentScheme"));

				// For cashProfileId 42 this gives "<id column> = 42 AND <delflag column> <> 1", so
				// rows marked deleted are never loaded; the id is an int, so only digits and a
				// minus sign can enter the condition.
				string	whereCondition	= String.Format	( "{0} = {1} AND {2} <> 1",
					CashProfileBPvgCashProfileIdColumnName, cashProfileId.ToString(),
					CashProfileBPvgDelflagColumnName);

				// The table returned here replaces the one from the constructor or an earlier
				// load, so Source always shows the latest result.
				cashProfileBPvgTable	= dbManager.GetDir( CashProfileBPvgTableName, whereCondition, "", "", false);

				// Merging copies the loaded rows into mainDataSet, where Update finds them by key;
				// Update edits those dataset rows, not this table.
				mainDataSet.Merge( cashProfileBPvgTable);
			}
			catch ( Exception e)
			{
				Log.Write( e, this);

				throw;
			}
			finally
			{
				// Sent in finally, so the interface gets UpdatingWasFinished even when the read or
				// the merge throws.
				base.SendDBEventToInterface( EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Returns the table from the most recent load, or the empty constructor table if no load
		/// has run.
		/// </summary>
		DataTable IUpdateCashProfileFormShowCashProfileBPvgDomain.Source
		{
			get
			{
				return cashProfileBPvgTable;
			}
		}

		/// <summary>
		/// Column names are returned so callers can read key and value cells from Source without
		/// hard-coding names.
		/// </summary>
		string IUpdateCashProfileFormShowCashProfileBPvgDomain.CashProfileBPvgKeyColumnName
		{
			get
			{
				return CashProfileBPvgCashProfileBPvgKeyColumnName;
			}
		}
		
		string IUpdateCashProfileFormShowCashProfileBPvgDomain.CashProfileBPvgValueColumnName
		{
			get
			{
				return CashProfileBPvgCashProfileBPvgValueColumnName;
			}
		}
		#endregion



		#region overrides

		/// <summary>
		/// Clears only the local Source table; rows already merged into mainDataSet stay there.
		/// </summary>
		public override void ClearSource()
		{
			cashProfileBPvgTable.Clear();
		}

		/// <summary>
		/// Empties the dataset's CASHPROFILEBPVG table, including any added or edited rows not yet
		/// saved.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CASHPROFILEBPVG.Clear();
		}
		#endregion

	}
	#endregion



	#region Child   CashProfileSPvgChildDomain
	/// <summary>
	/// Same load-and-edit cycle for the SPvg table, whose values are strings.
	/// </summary>
	internal class UpdateCashProfileFormCashProfileSPvgChildDomain : ChildBaseDamain,
		IUpdateCashProfileFormUpdateCashProfileSPvgDomain,
		IUpdateCashProfileFormShowCashProfileSPvgDomain,
		IUpdateCashProfileFormCashProfileSPvgDomain
	{
		
		private DBManager			dbManager;
		private DataTable			cashProfileSPvgTable;
		private string				message;


		/// <summary>
		/// Builds an empty SPvg-named table so Source is usable before the first load.
		/// </summary>
		public UpdateCashProfileFormCashProfileSPvgChildDomain( DBManager dbManager, MainDataSet mainDataSet)
			: base( mainDataSet)	
		{
			this.dbManager				= dbManager;
			this.cashProfileSPvgTable	= new DataTable( CashProfileSPvgTableName);
		}
		#region Members: IUpdateCashProfileFormCashProfileSPvgDomain

		IUpdateCashProfileFormShowCashProfileSPvgDomain IUpdateCashProfileFormCashProfileSPvgDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateCashProfileFormUpdateCashProfileSPvgDomain IUpdateCashProfileFormCashProfileSPvgDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileSPvgChildDomain

		/// <summary>
		/// Upsert for a string value; unlike the BPvg version, there is no null branch, and the
		/// string is assigned as given in both branches.
		/// </summary>
		void IUpdateCashProfileFormUpdateCashProfileSPvgDomain.Update( int cashProfileId, CashSPvg cashProfileSPvgKey, string cashProfileSPvgValue)
		{
			message	= string.Format( "Update({0},{1},{2})", cashProfileId.ToString(), cashProfileId.ToString(), cashProfileSPvgValue.ToString());
				
			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				// Key and profile id together identify at most one row; for example, key value 3
				// and profile 42 find only the row with that pair.
				MainDataSet.CASHPROFILESPVGRow	cptayRow = mainDataSet.CASHPROFILESPVG.FindByCASHPROFILESPVGKEYCASHPROFILEID( (int)cashProfileSPvgKey, cashProfileId);

				if ( cptayRow != null)
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("updateCashProfileInfoUpdatingStringPreference"));

					cptayRow.CASHPROFILESPVGVALUE = cashProfileSPvgValue;
				}
				else
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("updateCashProfileInfoNewStringPreference"));

					MainDataSet.CASHPROFILESPVGRow	newCptayRow	= mainDataSet.CASHPROFILESPVG.NewCASHPROFILESPVGRow();

					newCptayRow.CASHPROFILEID			= cashProfileId;
					newCptayRow.CASHPROFILESPVGKEY		= (int)cashProfileSPvgKey;
					// The value is assigned on the new row before AddCASHPROFILESPVGRow, so the
					// row joins the table already complete.
					newCptayRow.CASHPROFILESPVGVALUE	= cashProfileSPvgValue;

					newCptayRow.DELFLAG					= 0;
					newCptayRow.UPDATENUM				= 0;

					mainDataSet.CASHPROFILESPVG.AddCASHPROFILESPVGRow( newCptayRow);
				}
			}
			catch ( Exception e)
			{
				// Rolls back all pending changes in mainDataSet, even those in other child
				// domains' tables.
				mainDataSet.RejectChanges();

				Log.Write( e, this);

				throw;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileFormShowCashProfileSPvgDomain

		/// <summary>
		/// Same load sequence as the other classes, aimed at the SPvg table and its id and delflag
		/// columns.
		/// </summary>
		void IUpdateCashProfileFormShowCashProfileSPvgDomain.LoadDataIntoDataSet( int cashProfileId)
		{
			message	= String.Format( "LoadDataIntoDataSet({0})", cashProfileId.ToString());

			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasStarted);
				base.SendInfoEventToInterface( DomainResourceManager.GetString("labCashProfileInfoLoadingStringPreference"));

				string	whereCondition	= String.Format	( "{0} = {1} AND {2} <> 1",
					CashProfileSPvgCashProfileIdColumnName, cashProfileId.ToString(),
					CashProfileSPvgDelflagColumnName);

				// Rows with DELFLAG 1 stay in the database but never reach Source or the dataset.
				cashProfileSPvgTable	= dbManager.GetDir( CashProfileSPvgTableName, whereCondition, "", "", false);

				mainDataSet.Merge( cashProfileSPvgTable);
			}
			catch ( Exception e)
			{
				Log.Write( e, this);

				throw;
			}
			finally
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Returns the standalone table from the last load; edits made by Update do not go into
		/// this table.
		/// </summary>
		DataTable IUpdateCashProfileFormShowCashProfileSPvgDomain.Source
		{
			get
			{
				return cashProfileSPvgTable;
			}
		}

		string IUpdateCashProfileFormShowCashProfileSPvgDomain.CashProfileSPvgKeyColumnName
		{
			get
			{
				return CashProfileSPvgCashProfileSPvgKeyColumnName;
			}
		}
		
		string IUpdateCashProfileFormShowCashProfileSPvgDomain.CashProfileSPvgValueColumnName
		{
			get
			{
				return CashProfileSPvgCashProfileSPvgValueColumnName;
			}
		}
		#endregion



		#region overrides

		/// <summary>
		/// Clears only the local SPvg table.
		/// </summary>
		public override void ClearSource()
		{
			cashProfileSPvgTable.Clear();
		}

		/// <summary>
		/// Empties the dataset's CASHPROFILESPVG table, so a later Update on any key adds a new row
		/// until the profile is loaded again.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CASHPROFILESPVG.Clear();
		}
		#endregion

	}
	#endregion



	#region Child		CashProfilePvgChildDomain
	/// <summary>
	/// Load-and-edit cycle for the Pvg table, whose values are ints; this class also gives
	/// read-only access to account types, article information and payment schemes through gates.
	/// </summary>
	internal class UpdateCashProfileFormCashProfilePvgChildDomain : ChildBaseDamain,
		IUpdateCashProfileFormUpdateCashProfilePvgDomain,
		IUpdateCashProfileFormShowCashProfilePvgDomain,
		IUpdateCashProfileFormCashProfilePvgDomain
	{
		
		private DBManager			dbManager;
		private DataTable			cashProfilePvgTable;
		private string				message;


		/// <summary>
		/// Same start state as the other classes: the DBManager kept for loading, and an empty
		/// Pvg-named table.
		/// </summary>
		public UpdateCashProfileFormCashProfilePvgChildDomain( DBManager dbManager, MainDataSet mainDataSet)
			: base( mainDataSet)	
		{
			this.dbManager			= dbManager;
			this.cashProfilePvgTable	= new DataTable( CashProfilePvgTableName);
		}
		#region Members: IUpdateCashProfileFormCashProfilePvgDomain

		IUpdateCashProfileFormShowCashProfilePvgDomain IUpdateCashProfileFormCashProfilePvgDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateCashProfileFormUpdateCashProfilePvgDomain IUpdateCashProfileFormCashProfilePvgDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion




		#region Members: IUpdateCashProfilePvgChildDomain

		/// <summary>
		/// Upsert for an int value; the enum key is stored as its int value in CASHPROFILEPVGKEY.
		/// </summary>
		void IUpdateCashProfileFormUpdateCashProfilePvgDomain.Update( int cashProfileId, CashPvg cashProfilePvgKey, int cashProfilePvgValue)
		{
			message	= string.Format( "Update({0},{1},{2})", cashProfileId.ToString(), cashProfileId.ToString(), cashProfilePvgValue.ToString());
				
			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				// The row is looked up only in the in-memory dataset; no database read happens
				// here.
				MainDataSet.CASHPROFILEPVGRow	cptayRow = mainDataSet.CASHPROFILEPVG.FindByCASHPROFILEPVGKEYCASHPROFILEID( (int)cashProfilePvgKey, cashProfileId);

				if ( cptayRow != null)
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("updateCashProfileInfoUpdatingDoublePreference"));

					// Assigning a value equal to the current one still goes through the typed
					// setter, which leaves it to the DataRow to decide whether the row counts as
					// changed.
					cptayRow.CASHPROFILEPVGVALUE = cashProfilePvgValue;
				}
				else
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("updateCashProfileInfoNewDoublePreference"));

					MainDataSet.CASHPROFILEPVGRow	newCptayRow	= mainDataSet.CASHPROFILEPVG.NewCASHPROFILEPVGRow();

					newCptayRow.CASHPROFILEID			= cashProfileId;
					newCptayRow.CASHPROFILEPVGKEY		= (int)cashProfilePvgKey;
					// The value is copied as is; the int value is not checked against any range
					// here.
					newCptayRow.CASHPROFILEPVGVALUE		= cashProfilePvgValue;

					newCptayRow.DELFLAG					= 0;
					newCptayRow.UPDATENUM				= 0;

					// After this the row is in the dataset as added and is kept in memory until
					// other code saves or rejects it.
					mainDataSet.CASHPROFILEPVG.AddCASHPROFILEPVGRow( newCptayRow);
				}
			}
			catch ( Exception e)
			{
				// Rejecting the whole dataset keeps it from holding part of a failed upsert, at
				// the cost of losing other unsaved edits.
				mainDataSet.RejectChanges();

				Log.Write( e, this);

				throw;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileFormShowCashProfilePvgDomain

		/// <summary>
		/// Loads one profile's Pvg rows; as in the other classes, it must run before Update can
		/// find existing rows.
		/// </summary>
		void IUpdateCashProfileFormShowCashProfilePvgDomain.LoadDataIntoDataSet( int cashProfileId)
		{
			message	= String.Format( "LoadDataIntoDataSet({0})", cashProfileId.ToString());

			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasStarted);
				base.SendInfoEventToInterface( DomainResourceManager.GetString("labCashProfileInfoLoadingDoublePreference"));

				string	whereCondition	= String.Format	( "{0} = {1} AND {2} <> 1",
					CashProfilePvgCashProfileIdColumnName, cashProfileId.ToString(),
					CashProfilePvgDelflagColumnName);

				// Each load replaces the Source table rather than adding to it.
				cashProfilePvgTable	= dbManager.GetDir( CashProfilePvgTableName, whereCondition, "", "", false);

				// The merge copies rows into the dataset's Pvg table; the loaded table is kept as
				// Source.
				mainDataSet.Merge( cashProfilePvgTable);
			}
			catch ( Exception e)
			{
				Log.Write( e, this);

				throw;
			}
			finally
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasFinished);
			}
		}
		#endregion

		#region Members:  IUpdateCashProfileFormShowCashProfilePvgDomain

		/// <summary>
		/// Builds a new AccountTypeGate on every call and turns its result into an array; nothing
		/// is cached, so each call does a fresh lookup.
		/// </summary>
		public AccountType[] GetAccountTypes()
		{
			AccountTypeGate	gate	= new AccountTypeGate();

			return gate.GetAccountTypeObjects( false).ToArray();
		}

		/// <summary>
		/// Returns whatever the gate returns for the given id; this method adds no checks for an
		/// unknown id.
		/// </summary>
		public AccountType GetAccountType( int accountTypeId)
		{
			AccountTypeGate	gate	= new AccountTypeGate();

			return gate.GetAccountType( accountTypeId);
		}

		/// <summary>
		/// Passes the article id to a new CashProfileGate; the call touches neither the dataset nor
		/// Source.
		/// </summary>
		public ArtInfo GetArticleInformation( int artId)
		{
			CashProfileGate	gate	= new CashProfileGate();

			return gate.GetArticleInformation( artId);
		}


		/// <summary>
		/// Returns all objects from GetCutPaymentSchemeObjects as an array, built fresh on each
		/// call.
		/// </summary>
		public PaymentScheme[] GetPaymentSchemes()
		{
			PaymentSchemeGate	gate	= new PaymentSchemeGate();

			return gate.GetCutPaymentSchemeObjects( false).ToArray();
		}

		/// <summary>
		/// Fetches one payment scheme by id through a new gate; the result is not stored in this
		/// class.
		/// </summary>
		public PaymentScheme GetPaymentScheme( int paymentSchemeId)
		{
			PaymentSchemeGate	gate	= new PaymentSchemeGate();

			return gate.GetCutPaymentSchemeObject( paymentSchemeId);
		}



		

		/// <summary>
		/// Returns the Pvg table from the last load, or the empty constructor table.
		/// </summary>
		DataTable IUpdateCashProfileFormShowCashProfilePvgDomain.Source
		{
			get
			{
				return cashProfilePvgTable;
			}
		}

		string IUpdateCashProfileFormShowCashProfilePvgDomain.CashProfilePvgKeyColumnName
		{
			get
			{
				return CashProfilePvgCashProfilePvgKeyColumnName;
			}
		}
		
		string IUpdateCashProfileFormShowCashProfilePvgDomain.CashProfilePvgValueColumnName
		{
			get
			{
				return CashProfilePvgCashProfilePvgValueColumnName;
			}
		}
		#endregion



		#region overrides

		/// <summary>
		/// Clears the local Pvg table only.
		/// </summary>
		public override void ClearSource()
		{
			cashProfilePvgTable.Clear();
		}

		/// <summary>
		/// Empties the dataset's CASHPROFILEPVG table, unsaved edits included.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CASHPROFILEPVG.Clear();
		}
		#endregion

	}
	#endregion



	#region Child   CashProfileColorChildDomain
	/// <summary>
	/// Load-and-edit cycle for colour values, which are stored as 32-bit ARGB ints.
	/// </summary>
	internal class UpdateCashProfileFormCashProfileColorChildDomain : ChildBaseDamain,
		IUpdateCashProfileFormUpdateCashProfileColorDomain,
		IUpdateCashProfileFormShowCashProfileColorDomain,
		IUpdateCashProfileFormCashProfileColorDomain
	{
		
		private DBManager			dbManager;
		private DataTable			cashProfileColorTable;
		private string				message;


		/// <summary>
		/// Keeps the DBManager and starts with an empty colour table so Source is never null.
		/// </summary>
		public UpdateCashProfileFormCashProfileColorChildDomain( DBManager dbManager, MainDataSet mainDataSet)
			: base( mainDataSet)	
		{
			this.dbManager				= dbManager;
			this.cashProfileColorTable	= new DataTable( CashProfileColorTableName);
		}
		#region Members: IUpdateCashProfileFormCashProfileColorDomain

		IUpdateCashProfileFormShowCashProfileColorDomain IUpdateCashProfileFormCashProfileColorDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateCashProfileFormUpdateCashProfileColorDomain IUpdateCashProfileFormCashProfileColorDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileColorChildDomain

		/// <summary>
		/// Upsert for a colour; the Color is turned into its ARGB int before it is stored in either
		/// branch.
		/// </summary>
		void IUpdateCashProfileFormUpdateCashProfileColorDomain.Update( int cashProfileId, UserColors cashProfileColorKey, Color cashProfileColorValue)
		{
			message	= string.Format( "Update({0},{1},{2})", cashProfileId.ToString(), cashProfileId.ToString(), cashProfileColorValue.ToString());
				
			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				// Looks up the row by the UserColors key cast to int together with the profile id.
				MainDataSet.CASHPROFILECOLORRow	cptayRow = mainDataSet.CASHPROFILECOLOR.FindByCASHPROFILECOLORKEYCASHPROFILEID( (int)cashProfileColorKey, cashProfileId);

				// The branches are in reverse order from the BPvg, SPvg and Pvg classes, but the
				// result is the same: add when missing, update when present.
				if ( cptayRow == null)
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("updateCashProfileInfoNewColorPreference"));

					MainDataSet.CASHPROFILECOLORRow	newCptayRow	= mainDataSet.CASHPROFILECOLOR.NewCASHPROFILECOLORRow();

					newCptayRow.CASHPROFILEID			= cashProfileId;
					newCptayRow.CASHPROFILECOLORKEY		= (int)cashProfileColorKey;
					// ToArgb packs alpha, red, green and blue into one int; for example, opaque
					// pure red (255, 255, 0, 0) becomes 0xFFFF0000, which is -65536 as an int.
					newCptayRow.CASHPROFILECOLORVALUE	= cashProfileColorValue.ToArgb();

					newCptayRow.DELFLAG					= 0;
					newCptayRow.UPDATENUM				= 0;

					mainDataSet.CASHPROFILECOLOR.AddCASHPROFILECOLORRow( newCptayRow);
				}
				else
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("updateCashProfileInfoUpdatingColorPreference"));

					// An existing row gets the same ARGB encoding as a new one, so every stored
					// value can be read back with Color.FromArgb.
					cptayRow.CASHPROFILECOLORVALUE = cashProfileColorValue.ToArgb();
				}
			}
			catch ( Exception e)
			{
				// A failure rolls back all pending dataset changes, then the exception is logged
				// and rethrown.
				mainDataSet.RejectChanges();

				Log.Write( e, this);

				throw;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileFormShowCashProfileColorDomain

		/// <summary>
		/// Loads one profile's colour rows that are not marked deleted and merges them into the
		/// dataset.
		/// </summary>
		void IUpdateCashProfileFormShowCashProfileColorDomain.LoadDataIntoDataSet( int cashProfileId)
		{
			message	= String.Format( "LoadDataIntoDataSet({0})", cashProfileId.ToString());

			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasStarted);
				base.SendInfoEventToInterface( DomainResourceManager.GetString("labCashProfileInfoLoadingColorPreference"));

				string	whereCondition	= String.Format	( "{0} = {1} AND {2} <> 1",
					CashProfileColorCashProfileIdColumnName, cashProfileId.ToString(),
					CashProfileColorDelflagColumnName);

				// Replaces the Source table with the rows read for this profile.
				cashProfileColorTable	= dbManager.GetDir( CashProfileColorTableName, whereCondition, "", "", false);

				mainDataSet.Merge( cashProfileColorTable);
			}
			catch ( Exception e)
			{
				Log.Write( e, this);

				throw;
			}
			finally
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Values in this table are ARGB ints as stored, not Color objects.
		/// </summary>
		DataTable IUpdateCashProfileFormShowCashProfileColorDomain.Source
		{
			get
			{
				return cashProfileColorTable;
			}
		}

		string IUpdateCashProfileFormShowCashProfileColorDomain.CashProfileColorKeyColumnName
		{
			get
			{
				return CashProfileColorCashProfileColorKeyColumnName;
			}
		}
		
		string IUpdateCashProfileFormShowCashProfileColorDomain.CashProfileColorValueColumnName
		{
			get
			{
				return CashProfileColorCashProfileColorValueColumnName;
			}
		}
		#endregion



		#region overrides

		/// <summary>
		/// Clears only the local colour table.
		/// </summary>
		public override void ClearSource()
		{
			cashProfileColorTable.Clear();
		}

		/// <summary>
		/// Empties the dataset's CASHPROFILECOLOR table.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CASHPROFILECOLOR.Clear();
		}
		#endregion

	}
	#endregion



	#region Child   CashProfileKeyChildDomain
	/// <summary>
	/// Load-and-edit cycle for FastKeys entries, each mapping a key to an int value for a profile.
	/// </summary>
	internal class UpdateCashProfileFormCashProfileKeyChildDomain : ChildBaseDamain,
		IUpdateCashProfileFormUpdateCashProfileKeyDomain,
		IUpdateCashProfileFormShowCashProfileKeyDomain,
		IUpdateCashProfileFormCashProfileKeyDomain
	{
		
		private DBManager			dbManager;
		private DataTable			cashProfileKeyTable;
		private string				message;


		/// <summary>
		/// Keeps the DBManager and starts with an empty key table named by the key table constant.
		/// </summary>
		public UpdateCashProfileFormCashProfileKeyChildDomain( DBManager dbManager, MainDataSet mainDataSet)
			: base( mainDataSet)	
		{
			this.dbManager				= dbManager;
			this.cashProfileKeyTable	= new DataTable( CashProfileKeyTableName);
		}
		#region Members: IUpdateCashProfileFormCashProfileKeyDomain

		IUpdateCashProfileFormShowCashProfileKeyDomain IUpdateCashProfileFormCashProfileKeyDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateCashProfileFormUpdateCashProfileKeyDomain IUpdateCashProfileFormCashProfileKeyDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileKeyChildDomain

		/// <summary>
		/// Upsert for one FastKeys entry; unlike the SPvg, Pvg and colour versions, its debug text
		/// includes the key itself.
		/// </summary>
		void IUpdateCashProfileFormUpdateCashProfileKeyDomain.Update( int cashProfileId, FastKeys cashProfileKeyKey, int cashProfileKeyValue)
		{
			message	= string.Format( "Update({0},{1},{2})", cashProfileId.ToString(), cashProfileKeyKey.ToString(), cashProfileKeyValue.ToString());
				
			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				// FindBy takes the key first and the profile id second, the same order as in the
				// other classes.
				MainDataSet.CASHPROFILEKEYRow	cptayRow = mainDataSet.CASHPROFILEKEY.FindByCASHPROFILEKEYKEYCASHPROFILEID( (int)cashProfileKeyKey, cashProfileId);

				if ( cptayRow == null)
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("updateCashProfileInfoNewFast"));

					MainDataSet.CASHPROFILEKEYRow	newCptayRow	= mainDataSet.CASHPROFILEKEY.NewCASHPROFILEKEYRow();

					newCptayRow.CASHPROFILEID			= cashProfileId;
					newCptayRow.CASHPROFILEKEYKEY		= (int)cashProfileKeyKey;
					// The int value is stored as is, with no check that it refers to anything.
					newCptayRow.CASHPROFILEKEYVALUE		= cashProfileKeyValue;

					newCptayRow.DELFLAG					= 0;
					newCptayRow.UPDATENUM				= 0;

					// New rows carry DELFLAG 0 and UPDATENUM 0 like those of the other classes.
					mainDataSet.CASHPROFILEKEY.AddCASHPROFILEKEYRow( newCptayRow);
				}
				else
				{
					base.SendInfoEventToInterface( DomainResourceManager.GetString("updateCashProfileInfoUpdatingFast"));

					cptayRow.CASHPROFILEKEYVALUE = cashProfileKeyValue;
				}
			}
			catch ( Exception e)
			{
				// A failure here also discards unsaved changes in the other tables of the shared
				// dataset.
				mainDataSet.RejectChanges();

				Log.Write( e, this);

				throw;
			}
		}
		#endregion



		#region Members: IUpdateCashProfileFormShowCashProfileKeyDomain

		/// <summary>
		/// Loads one profile's key rows; the started and finished events bracket the read even when
		/// it fails.
		/// </summary>
		void IUpdateCashProfileFormShowCashProfileKeyDomain.LoadDataIntoDataSet( int cashProfileId)
		{
			message	= String.Format( "LoadDataIntoDataSet({0})", cashProfileId.ToString());

			Log.Write( message, Log.MessageType.Debug, this);

			try
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasStarted);
				base.SendInfoEventToInterface( DomainResourceManager.GetString("labCashProfileInfoLoadingFast"));

				string	whereCondition	= String.Format	( "{0} = {1} AND {2} <> 1",
					CashProfileKeyCashProfileIdColumnName, cashProfileId.ToString(),
					CashProfileKeyDelflagColumnName);

				// Rows marked deleted are left out by the where condition, so a key whose row has
				// DELFLAG 1 takes the new-row branch in Update.
				cashProfileKeyTable	= dbManager.GetDir( CashProfileKeyTableName, whereCondition, "", "", false);

				mainDataSet.Merge( cashProfileKeyTable);
			}
			catch ( Exception e)
			{
				Log.Write( e, this);

				throw;
			}
			finally
			{
				base.SendDBEventToInterface( EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Returns the key table from the last load.
		/// </summary>
		DataTable IUpdateCashProfileFormShowCashProfileKeyDomain.Source
		{
			get
			{
				return cashProfileKeyTable;
			}
		}

		string IUpdateCashProfileFormShowCashProfileKeyDomain.CashProfileKeyKeyColumnName
		{
			get
			{
				return CashProfileKeyCashProfileKeyKeyColumnName;
			}
		}
		
		string IUpdateCashProfileFormShowCashProfileKeyDomain.CashProfileKeyValueColumnName
		{
			get
			{
				return CashProfileKeyCashProfileKeyValueColumnName;
			}
		}
		#endregion



		#region overrides

		/// <summary>
		/// Clears only the local key table.
		/// </summary>
		public override void ClearSource()
		{
			cashProfileKeyTable.Clear();
		}

		/// <summary>
		/// Empties the dataset's CASHPROFILEKEY table, unsaved additions and edits included.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CASHPROFILEKEY.Clear();
		}
		#endregion

	}
	#endregion
}
