using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	#region Используемые неймспейсы классов доступа
	#endregion Используемые неймспейсы классов доступа

	/// <summary>
	/// Класс доменной логики формы поиска товара
	/// </summary>
	internal class ArtSearchingFormDomain : ChildBaseDamain, IArtSearchingFormDomain
	{
		#region Перечисления
		/// <summary>
		/// Перечисление, содержащее типы операторов SELECT
		/// </summary>
		enum SelectType { TOP, COUNT }
		#endregion Перечисления

		#region Поля
		/// <summary>
		/// Предоставляет функции методов доступа для работы с базой данных
		/// </summary>
		private DBManager dbManager;

		/// <summary>
		/// Таблица источник данных со строками товаров,
		/// соответствующих условию поиска
		/// </summary>
		private DataTable showArtTable;

		/// <summary>
		/// Значение спецсимвола экранирования
		/// </summary>
		private char escapeChar;
		#endregion Поля
		#region Конструкторы
		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="dbManager">Предоставляет функции методов доступа для работы с базой данных</param>
		/// <param name="mainDataSet"> ссылка на используемый дятасэт</param>
		public ArtSearchingFormDomain(DBManager dbManager, MainDataSet mainDataSet): base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Empty placeholder so Source is never null before the first search. It has no primary
			// key, so UpdateSource returns false until LookForArt has run.
			this.showArtTable = new DataTable(ArtTableName);
			// Passed both to the converter and into every ESCAPE clause, so one value keeps them
			// in step. A user-typed @ is doubled to @@ and matches literally.
			this.escapeChar = '@';
		}
		#endregion Конструкторы

		#region IArtSearchingFormDomain Members
		/// <summary>
		/// Очищает внутреннее состояние домена
		/// </summary>
		void IArtSearchingFormDomain.Clear()
		{
			this.ClearSource();
		}
		/// <summary>
		/// Ищет записи о товарах
		/// </summary>
		/// <param name="field">признак поля поиска</param>
		/// <param name="filterText">искомое значение</param>
		/// <param name="lookForDeleted">признак поиска удаленных записей</param>
		/// <param name="top">размер выборки</param>
		/// <returns>размер найденной выборки</returns>
		int IArtSearchingFormDomain.LookForArt(ArtSearchFields field, string filterText, bool lookForDeleted, int top)
		{
			string methodCall = String.Format("LookForArt({0},{1},{2},{3})", field.ToString(), filterText, lookForDeleted.ToString(), top.ToString());
			Log.Write(methodCall, Log.MessageType.Debug, this);

			// The finally block always sends UpdatingWasFinished, pairing the start event even
			// when building or running the query throws.
			try
			{
				// сообщение о начале длительной операции
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				// информационное сообщение
				this.SendInfoEventToInterface(DomainResourceManager.GetString(8150));

				// Quotes are doubled before conversion because the pattern is pasted inside '...'
				// in the SQL, and the converter leaves quotes alone: O'Neil becomes O''Neil. After
				// Trim, a blank filter gives an empty pattern.
				string filter = FilterTextConverter.Convert(escapeChar, filterText.Trim().Replace("'", "''"));

				string query = CreateQuery(field, filter, lookForDeleted, SelectType.TOP);

				// Выполнить получение выборки
				this.showArtTable = this.dbManager.GetDir(query, top);
				// The table from GetDir replaces the constructor's one; its name is reset so
				// consumers still see ArtTableName.
				this.showArtTable.TableName = ArtTableName;

				// делаем колонки таблицы внутренней логики доступными для записи
				foreach(DataColumn dataColumn in this.showArtTable.Columns)
				{
					// UpdateSource writes code and name into these rows, and a read-only column
					// would refuse the write.
					dataColumn.ReadOnly = false;
				}
				// и устанавливаем первичный ключ
				this.showArtTable.PrimaryKey = new DataColumn[] { this.showArtTable.Columns[ArtArtIdColumnName] };

				// The primary key set above is what UpdateSource's Rows.Find needs; assigning it
				// throws if the result holds the same id twice.
				return this.showArtTable.Rows.Count;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// сообщение о завершении длительной операции
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		/// <summary>
		/// Подсчитывает количество записей о товарах
		/// </summary>
		/// <param name="field">признак поля поиска</param>
		/// <param name="filterText">искомое значение</param>
		/// <param name="lookForDeleted">признак поиска удаленных записей</param>
		/// <returns>размер найденной выборки</returns>
		int IArtSearchingFormDomain.CountArts(ArtSearchFields field, string filterText, bool lookForDeleted)
		{
			string methodCall = String.Format("CountArts({0},{1},{2})", field.ToString(), filterText, lookForDeleted.ToString());
			Log.Write(methodCall, Log.MessageType.Debug, this);

			// Unlike LookForArt, no start or finish events are sent and Source is left untouched.
			try
			{
				string filter = FilterTextConverter.Convert(escapeChar, filterText.Trim().Replace("'", "''"));

				// Built by the same CreateQuery path as LookForArt, so the count and the loaded
				// rows use identical filters.
				string query = CreateQuery(field, filter, lookForDeleted, SelectType.COUNT);
				// Выполнить получение выборки
				return Convert.ToInt32(this.dbManager.GetScalar(query));
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		/// <summary>
		/// Обновляет таблицу источник данных
		/// </summary>
		/// <returns>признак удачного обновления</returns>
		bool IArtSearchingFormDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);
			try
			{
				bool updated = false;

				MainDataSet.ARTDataTable dirtyArtTable = (MainDataSet.ARTDataTable)ModificationManager.GetInstance().DataSet.ART.GetChanges();

				// Without a key LookForArt has not run yet, and Rows.Find would throw.
				if(dirtyArtTable == null || dirtyArtTable.Rows.Count == 0 || this.showArtTable.PrimaryKey.Length == 0)
				{
					return updated;
				}

				foreach(MainDataSet.ARTRow row in dirtyArtTable.Rows)
				{
					// Only Modified rows are applied; Added and Deleted rows fall through the
					// switch untouched.
					switch(row.RowState)
					{
						case DataRowState.Modified: // измененные были ранее уже загружены
							// получить строку по первичному ключу
							DataRow targetRow = this.showArtTable.Rows.Find(new object[] {row.ARTID});
							// The changed article is not in the current selection, so there is
							// nothing to update.
							if(targetRow == null)
							{
								break;
							}

							// сообщает табличному интерфейсу о том, что больше не
							// требуется проверки значений полей, и уже можно осуществлять
							// записи значений в поля										
							targetRow.BeginEdit();

							// DELFLAG 0 means live; any other value drops the row from the shown
							// selection.
							if(row.DELFLAG == 0)
							{
								targetRow[ArtArtCodeColumnName]	= row.ARTCODE;
								targetRow[ArtArtNameColumnName]	= row.ARTNAME;
							}
							else						
							{
								// если строка отмечена как удаленная, 
								// удаляем ее из показываемой выборки
								targetRow.Delete();
							}

							//сообщает табличному интерфейсу о том, что больше
							//не требемя записи данных, и можно сделать выключить
							//уведомления об ошибках. меняет состояние строки на
							//Unchanged. Для этой команды требуется вызывать BeginEdit
							targetRow.EndEdit();

							updated = true;
							break;
					}
				}
				if(updated)
				{
					// Commits the edits: rows marked by Delete() leave Rows for good, and edited
					// rows become Unchanged.
					this.showArtTable.AcceptChanges();
				}
				return updated;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		/// <summary>
		/// Возвращает таблицу источник
		/// </summary>
		DataTable IArtSearchingFormDomain.Source
		{
			get { return this.showArtTable; }
		}
		/// <summary>
		/// Возвращает имя столбца первичного ключа
		/// </summary>
		string IArtSearchingFormDomain.ArtIdColumnName
		{
			get { return ArtArtIdColumnName; }
		}
		/// <summary>
		/// Возвращает имя столбца кода товара
		/// </summary>
		string IArtSearchingFormDomain.ArtCodeColumnName
		{
			get { return ArtArtCodeColumnName; }
		}
		/// <summary>
		/// Возвращает имя столбца наименования товара
		/// </summary>
		string IArtSearchingFormDomain.ArtNameColumnName
		{
			get { return ArtArtNameColumnName; }
		}
		#endregion IArtSearchingFormDomain Members
		#region Поведение при обработке запросов от родительского класса (Parent)
		/// <summary>
		/// Очищает внутреннее состояние домена
		/// </summary>
		public override void ClearSource()
		{
			// Clear keeps the columns and the primary key, so UpdateSource still passes its key
			// check afterwards but finds no rows.
			this.showArtTable.Clear();
		}
		/// <summary>
		/// Очищает таблицы использующие данные, для которых могут произойти изменения
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// очищать таблицы не нужно, которые содержат информацию о записях
			// найденных по запросу поиска, так как изменение таких записей плохо 
			// отразится на логике представления, и если все же произошло 
			// необходимое изменение таблицы, которую можно очистить, сработает 
			// методы обновления источников, и все будет в порядке
		}
		#endregion Поведение при обработке запросов от родительского класса (Parent)
		#region Создатель запроса
		/// <summary>
		/// Формирует запрос поиска на указанных полях
		/// </summary>
		/// <param name="field">признак поля поиска</param>
		/// <param name="likePattern">образец сравнения</param>
		/// <param name="lookForDeleted">признак поиска удаленных записей</param>
		/// <param name="selectType">тип запроса select</param>
		private string CreateQuery(ArtSearchFields field, string likePattern, bool lookForDeleted, SelectType selectType)
		{
			switch(field)
			{
				case ArtSearchFields.ArtName:
					return CreateSelectQueryByArtName(likePattern, lookForDeleted, selectType);
				case ArtSearchFields.ArtCode:
					return CreateSelectQueryByArtCode(likePattern, lookForDeleted, selectType);
				case ArtSearchFields.ExBarcCode:
					return CreateSelectQueryByExBarcCode(likePattern, lookForDeleted, selectType);
				case ArtSearchFields.AllAbove:
					return CreateSelectQueryByAllFields(likePattern, lookForDeleted, selectType);
				default:
					string msg = DomainResourceManager.GetString(8151);
					Log.Write(msg, Log.MessageType.Error, this);
					// A field value without a query builder is an error rather than an unfiltered
					// search.
					throw new SaManagerDomainException(msg);
			}
		}
		/// <summary>
		/// Формирует запрос поиска по образцу наименования
		/// </summary>
		/// <param name="likePattern">образец сравнения</param>
		/// <param name="lookForDeleted">признак поиска удаленных записей</param>
		/// <param name="selectType">тип запроса select</param>
		private string CreateSelectQueryByArtName(string likePattern, bool lookForDeleted, SelectType selectType)
		{
			// DELFLAG must equal this value exactly, so true returns only deleted articles, never
			// both kinds.
			int IntLookForDeleted = lookForDeleted == true ? 1 : 0;

			string selectPart = string.Empty;
			switch(selectType)
			{
				// заполняем select таблицы Art
				case SelectType.TOP:
					selectPart = string.Format("SELECT {0},{1},{2} FROM {3}", ArtArtIdColumnName, ArtArtCodeColumnName, ArtArtNameColumnName, ArtTableName);
					break;
				case SelectType.COUNT:
					selectPart = string.Format("SELECT COUNT(*) FROM {0}", ArtTableName);
					break;
				default:
					selectPart = string.Empty;
					break;
			}
			// likePattern goes inside quotes as is; this relies on the caller having doubled
			// single quotes.
			string wherePart = string.Format(" WHERE {0} LIKE '{1}' ESCAPE '{2}' AND {3} = {4}",
				ArtArtNameColumnName,
				likePattern, escapeChar.ToString(),
				ArtDelflagColumnName, IntLookForDeleted
				);

			return selectPart + wherePart;
		}
		/// <summary>
		/// Формирует запрос поиска по образцу кода
		/// </summary>
		/// <param name="likePattern">образец сравнения</param>
		/// <param name="lookForDeleted">признак поиска удаленных записей</param>
		/// <param name="selectType">тип запроса select</param>
		private string CreateSelectQueryByArtCode(string likePattern, bool lookForDeleted, SelectType selectType)
		{
			int IntLookForDeleted = lookForDeleted == true ? 1 : 0;

			string selectPart = string.Empty;
			switch(selectType)
			{
				// заполняем select таблицы Art
				case SelectType.TOP:
					selectPart = string.Format("SELECT {0},{1},{2} FROM {3}", ArtArtIdColumnName, ArtArtCodeColumnName, ArtArtNameColumnName, ArtTableName);
					break;
				case SelectType.COUNT:
					selectPart = string.Format("SELECT COUNT(*) FROM {0}", ArtTableName);
					break;
				default:
					selectPart = string.Empty;
					break;
			}
			// The numeric code is cast to varchar so LIKE works on its digits: 12* becomes 12% and
			// matches 12, 120 and 1234.
			string wherePart = string.Format(" WHERE CAST({0} AS varchar) LIKE '{1}' ESCAPE '{2}' AND {3} = {4}",
				ArtArtCodeColumnName,
				likePattern, escapeChar.ToString(),
				ArtDelflagColumnName, IntLookForDeleted
				);

			return selectPart + wherePart;
		}
		/// <summary>
		/// Формирует запрос поиска по образцу штрихкода
		/// </summary>
		/// <param name="likePattern">образец сравнения</param>
		/// <param name="lookForDeleted">признак поиска удаленных записей</param>
		/// <param name="selectType">тип запроса select</param>
		private string CreateSelectQueryByExBarcCode(string likePattern, bool lookForDeleted, SelectType selectType)
		{
			int IntLookForDeleted = lookForDeleted == true ? 1 : 0;

			string selectPart = string.Empty;
			switch(selectType)
			{
				// заполняем select таблицы Art
				case SelectType.TOP:
					selectPart = string.Format("SELECT {0},{1},{2} FROM {3}", ArtArtIdColumnName, ArtArtCodeColumnName, ArtArtNameColumnName, ArtTableName);
					break;
				case SelectType.COUNT:
					selectPart = string.Format("SELECT COUNT(*) FROM {0}", ArtTableName);
					break;
				default:
					selectPart = string.Empty;
					break;
			}
			// Nested IN chain: article ids come from packs, whose ids come from barcode rows
			// matching the pattern. Packs are filtered by the same delete flag as articles;
			// barcode rows are always taken live (flag 0).
			string wherePart = string.Format(" WHERE {0}.{1} = {2} AND {0}.{3} IN(",
				ArtTableName, ArtDelflagColumnName, IntLookForDeleted,
				ArtArtIdColumnName
				);
			wherePart += string.Format("SELECT {0}.{1} FROM {0} ",
				PackTableName, PackArtIdColumnName
				);
			wherePart += string.Format("WHERE {0}.{1} = {2} AND {0}.{3} IN(",
				PackTableName, PackDelflagColumnName, IntLookForDeleted,
				PackPackIdColumnName
				);
			wherePart += string.Format("SELECT {0}.{1} FROM {0} ",
				ExbarcTableName, ExbarcPackIdColumnName
				);
			// The two closing brackets end both IN lists opened above.
			wherePart += string.Format("WHERE {0}.{1} = 0 AND {0}.{2} LIKE '{3}' ESCAPE '{4}'))",
				ExbarcTableName, ExbarcDelflagColumnName,
				ExbarcExbarcBodyColumnName, likePattern, escapeChar.ToString()
				);

			return selectPart + wherePart;
		}
		/// <summary>
		/// Формирует запрос поиска по образцу на всех полях
		/// </summary>
		/// <param name="likePattern">образец сравнения</param>
		/// <param name="lookForDeleted">признак поиска удаленных записей</param>
		/// <param name="selectType">тип запроса select</param>
		private string CreateSelectQueryByAllFields(string likePattern, bool lookForDeleted, SelectType selectType)
		{
			int IntLookForDeleted = lookForDeleted == true ? 1 : 0;

			string selectPart = string.Empty;
			switch(selectType)
			{
				// заполняем select таблицы Art
				case SelectType.TOP:
					selectPart = string.Format("SELECT {0},{1},{2} FROM {3}", ArtArtIdColumnName, ArtArtCodeColumnName, ArtArtNameColumnName, ArtTableName);
					break;
				case SelectType.COUNT:
					selectPart = string.Format("SELECT COUNT(*) FROM {0}", ArtTableName);
					break;
				default:
					selectPart = string.Empty;
					break;
			}
			// Match on the article's own name or code.
			string wherePart1 = string.Format(" WHERE {0}.{1} = {2} AND ({0}.{3} LIKE '{4}' ESCAPE '{6}' OR CAST({0}.{5} AS varchar) LIKE '{4}' ESCAPE '{6}')",
				ArtTableName, ArtDelflagColumnName, IntLookForDeleted,
				ArtArtNameColumnName, likePattern, ArtArtCodeColumnName, escapeChar.ToString()
				);
			// Match through barcodes, the same chain as CreateSelectQueryByExBarcCode.
			string wherePart2 = string.Format(" WHERE {0}.{1} = {2} AND {0}.{3} IN(",
				ArtTableName, ArtDelflagColumnName, IntLookForDeleted,
				ArtArtIdColumnName
				);
			wherePart2 += string.Format("SELECT {0}.{1} FROM {0} ",
				PackTableName, PackArtIdColumnName
				);
			wherePart2 += string.Format("WHERE {0}.{1} = {2} AND {0}.{3} IN(",
				PackTableName, PackDelflagColumnName, IntLookForDeleted,
				PackPackIdColumnName
				);
			wherePart2 += string.Format("SELECT {0}.{1} FROM {0} ",
				ExbarcTableName, ExbarcPackIdColumnName
				);
			wherePart2 += string.Format("WHERE {0}.{1} = 0 AND {0}.{2} LIKE '{3}' ESCAPE '{4}'))",
				ExbarcTableName, ExbarcDelflagColumnName,
				ExbarcExbarcBodyColumnName, likePattern, escapeChar.ToString()
				);

			// UNION drops duplicate ids, so an article found both by name and by barcode is
			// counted once. The derived table needs an alias; the table name is reused for it.
			if(selectType == SelectType.COUNT)
				return string.Format("SELECT COUNT(*) FROM (SELECT {0} FROM {1} {2} UNION SELECT {0} FROM {1} {3}) {1}", ArtArtIdColumnName, ArtTableName, wherePart1, wherePart2);
			// selectPart is repeated before each WHERE. UNION keeps ids unique, which the primary
			// key set in LookForArt requires.
			return string.Format("{0} {1} UNION {0} {2}", selectPart, wherePart1, wherePart2);
		}
		#endregion Создатель запроса

		#region Конвертор запросов
		/// <summary>
		/// Выполняет преобразование запросов clip в запросы SQL Server
		/// </summary>
		private class FilterTextConverter
		{
			#region Перечисления
			/// <summary>
			/// Turns a * and ? wildcard pattern into a LIKE pattern: * to %, ? to _, LIKE specials
			/// escaped, and [*] or [?] kept as a literal * or ?. Example: a*[?]5% becomes a%?5@%.
			/// </summary>
			private enum State
			{
				S0, // состояние по умолчанию
				S1, // ожидание символов * и ? и первого символа экранирующей последовательности
				S2, // промежуточное состояние
				S3  // промежуточное состояние
			}
			#endregion Перечисления

			/// <summary>
			/// Текущее состояние разбора шаблона
			/// </summary>
			private static State currentState;

			/// <summary>
			/// Значение спецсимвола экранирования
			/// </summary>
			private static char escapeChar;

			private FilterTextConverter()
			{
				currentState = State.S0;
				escapeChar = '@';
			}
	
			#region Публичная возможность преобразования
			/// <summary>
			/// Преобразует строку alias в строку SQL Server
			/// </summary>
			/// <param name="escapeChar">символ заменяющий служебный символ</param>
			/// <param name="filterText">образец для преобразования</param>
			public static string Convert(char escapeChar, string filterText)
			{
				// установим состояние по умолчанию
				currentState = State.S0;
				// The state is static and reset on every call, so two calls running at once on
				// different threads would mix their patterns.
				FilterTextConverter.escapeChar = escapeChar;

				// формирование результирующего шаблона
				string result = string.Empty;
				int filterTextLength = filterText.Length;
				// разобрать шаблон посимвольно
				for(int i = 0; i < filterTextLength; ++i)
				{
					// получить признак того, является ли символ последним
					bool symbolIsLast = (i == filterTextLength - 1) ? true : false;
					// передать обработку символа
					result += ProcessSymbol(filterText[i], symbolIsLast);
				}

				return result;
			}
			#endregion Публичная возможность преобразования
			#region Внутренняя обработка символов
			/// <summary>
			/// Преобразует один символ
			/// </summary>
			/// <param name="symbol">обрабатываемый символ</param>
			/// <param name="symbolIsLast">признак того, является ли символ последним</param>
			private static string ProcessSymbol(char symbol, bool symbolIsLast)
			{
				// The !symbolIsLast checks mean S1, S2 and S3 are entered only while a character
				// is still to come, so a held [ or [* is never lost at the end of the text.
				switch(currentState)
				{
					////		ОСНОВНОЕ СОСТОЯНИЕ
					case State.S0: // анализ символов и заключение в экранирующие символы специальных символов
						// в этом состоянии - осуществлятся преобразование порций символов шаблона
						// + проверка на особые последовательности
						if(symbol == '*')
						{
							return "%";
						}

						if(symbol == '?')
						{
							return "_";
						}

						// LIKE specials and the escape character itself are prefixed so they match
						// literally: 50% becomes 50@%, a@b becomes a@@b. A final [ cannot open a
						// sequence, so it is escaped too.
						if(symbol == escapeChar || symbol == '%' || symbol == '_' || (symbol == '[' && symbolIsLast) || symbol == ']')
						{
							return string.Format("{0}{1}", escapeChar, symbol);
						}

						// A [ with more text after it may start [*] or [?]; output is held back
						// until the next characters decide.
						if(symbol == '[' && !symbolIsLast)
						{
							// для известной последовательности выровнять состояние
							currentState = State.S1;
							return string.Empty; // и для следующего посимвольного вхождения возвратить пустую строку
						}

						return symbol.ToString();
					
					////		ПРОМЕЖУТОЧНЫЕ СОСТОЯНИЯ
					case State.S1:
						// в этом состоянии - осуществляется анализ следующего за первым символа
						if(symbol == '*' && !symbolIsLast)
						{
							// если этот символ знак "*", установить последовательность в состояние S2
							// сигнализировать приращение, унаследованное только от состояния S2
							// тоесть вернуть пустую строку
							currentState = State.S2;
							return string.Empty;
						}
						else if(symbol == '?' && !symbolIsLast)
						{
							// если этот символ знак "?", установить последовательность в состояние S3
							// тоесть вернуть пустую строку
							// сигнализировать приращение, унаследованное только от состояния S3
							currentState = State.S3;
							return string.Empty;
						}
						else
						{
							// если это просто символ, то выровнять состояние по умолчанию
							// и завершить приращение для состония S1, унаследованное от состояния
							// по умолчанию - двумя обработанными символами, так как данный
							// есть последним символом в последовательности
							currentState = State.S0;
							// Not a sequence: the held [ is emitted escaped (passing true forces
							// the escape branch instead of reopening S1), then this character is
							// handled normally, so [x becomes @[x.
							return ProcessSymbol('[', true) + ProcessSymbol(symbol, symbolIsLast);
						}

					case State.S2:
						// в этом состоянии - осуществляется анализ последнего символа
						if(symbol == ']')
						{
							// если этот символ наконец-таки является закрывающей квадратной скобкой
							// выровнять состояние и туть же отдать приращение - "*", чтобы дискретное
							// решение index значения "*" пришло из SQL Server как строка "%", которая
							// есть заключенным в квадратные скобки символом "*"
							currentState = State.S0;
							// A literal * has no meaning in LIKE, so it is emitted bare: [*]
							// becomes *.
							return "*";
						}
						else
						{
							// если данный символ не является закрывающейся квадратной скобкой, то
							// выровнять состояние и завершить приращение для состония S2,
							// унаследованное от состояния S1, от состояния по умолчанию - двумя
							// обработанными символами, так как данный символ есть последним символом
							// самой последовательности
							currentState = State.S0;
							// Broken sequence: the [ is escaped and * keeps its wildcard meaning,
							// so [*x becomes @[%x.
							return ProcessSymbol('[', true) + ProcessSymbol('*', true) + ProcessSymbol(symbol, symbolIsLast);
						}
					case State.S3:
						// в этом состоянии - осуществляется анализ последнего символа
						if(symbol == ']')
						{
							// если этот символ наконец-таки является закрывающей квадратной скобкой
							// выровнять состояние и туть же отдать приращение - "?", чтобы дискретное
							// решение index значения "?" пришло из SQL Server как строка "_", которая
							// есть заключенным в квадратные скобки символом "?"
							currentState = State.S0;
							return "?";
						}
						else
						{
							// если данный символ не является закрывающейся квадратной скобкой, то
							// выровнять состояние и завершить приращение для состония S3,
							// унаследованное от состояния S1, от состояния по умолчанию - двумя
							// обработанными символами, так как данный символ есть последним символом
							// самой последовательности
							currentState = State.S0;
							// As for S2: [?x becomes @[_x.
							return ProcessSymbol('[', true) + ProcessSymbol('?', true) + ProcessSymbol(symbol, symbolIsLast);
						}
				}
				return string.Empty;
			}
			#endregion Внутренняя обработка символов
		}
		#endregion Конвертор запросов
	}
}
