namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Values of the DELFLAG column of a record in the database.
	/// </summary>
	internal static class RecordDBDomain
	{
		/// <summary>
		/// The alias classes below take these values, so changing them changes every alias.
		/// </summary>
		public const short NotDeleted = 0;
		public const short Deleted = 1;
	}

	/// <summary>
	/// DELFLAG values under the names used by the cash profile forms (see RecordDBDomain).
	/// </summary>
	internal static class CompDelflagType
	{
		public const short NotDeletedRecord = RecordDBDomain.NotDeleted;
		public const short DeletedRecord = RecordDBDomain.Deleted;
	}

	/// <summary>
	/// DELFLAG values under the names used by the extra group and text block forms (see RecordDBDomain).
	/// </summary>
	internal static class DeletedState
	{
		public const short Undeleted = RecordDBDomain.NotDeleted;
		public const short Deleted = RecordDBDomain.Deleted;
	}

	/// <summary>
	/// DELFLAG values under the names used by the gates (see RecordDBDomain).
	/// </summary>
	internal static class EntityFlaging
	{
		public enum EntityDeleteStatus
		{
			/// <summary>
			/// The enum takes the short constants, so casting a DELFLAG value gives ACTIVE for 0
			/// and ERASED for 1.
			/// </summary>
			ACTIVE = RecordDBDomain.NotDeleted,
			ERASED = RecordDBDomain.Deleted
		}
	}
}
