
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdateSDeptFormParentDomain.
	/// </summary>
	internal class UpdateSDeptFormParentDomain : ParentBaseDamain, IUpdateSDeptFormDomain
	{
		#region Attributes

		private UpdateSDeptFormSDeptChildDomain sDeptChildDomain;

		private UpdateSDeptFormSAreaChildDomain sAreaChildDomain;
	
		#endregion

		#region Constructor
		
		/// <summary>
		/// The parent clears both children together, so both must be given.
		/// </summary>
		public UpdateSDeptFormParentDomain( UpdateSDeptFormSDeptChildDomain
											 sDeptChildDomain
										  , UpdateSDeptFormSAreaChildDomain
											 sAreaChildDomain
										  )
		{
			this.sDeptChildDomain = sDeptChildDomain;
			this.sAreaChildDomain = sAreaChildDomain;
		}

		#endregion
		
		#region IUpdateSDeptFormDomain Members
		
		IUpdateSDeptFormSDeptDomain IUpdateSDeptFormDomain.ISDeptDomain
		{
			get{ return this.sDeptChildDomain; }
		}

		IUpdateSDeptFormSAreaDomain IUpdateSDeptFormDomain.ISAreaDomain
		{
			get{ return this.sAreaChildDomain; }
		}
		
		#endregion
		
		#region ISModelDomain

		/// <summary>
		/// Метод для очистки deаactive объекта, который создаётся и
		/// инициализируется методом InitializeNewModelDomain
		/// </summary>
		protected override void ClearDomainSources()
		{
			// Clearing the SArea child only drops its private table.
			this.sDeptChildDomain.ClearSource();
			this.sAreaChildDomain.ClearSource();
		}

		/// <summary>
		/// Метод для очистки данных из таблиц типизированного множества данных,
		/// которые используются процессом. Вызов метода актуален для модели
		/// ассинхронного выполнения.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			// The SArea child does nothing here, so only the SDEPT table of mainDataSet is
			// emptied.
			this.sDeptChildDomain.ClearUsedMainDataSetTables();
			this.sAreaChildDomain.ClearUsedMainDataSetTables();
		}
		
		#endregion
	}
}
