// SAManager's own prepared-query helpers for DBManager.ExecuteNonQuery(PrepQuery): SQL text with named parameters.
using System.Collections.ObjectModel;

namespace QuaneRen.MP2003.DataProviders
{
	/// <summary>
	/// One named parameter; ExecuteNonQuery(PrepQuery) turns a null Value into SQL NULL and sends
	/// any other value as untyped text.
	/// </summary>
	public class QueryParam
	{
		public const string ParamsPref = "@";

		private readonly string paramName;
		private readonly string value;

		public QueryParam(string table, string column, string paramName, string value)
		{
			this.paramName = paramName;
			this.value = value;
		}

		public string ParamName { get { return paramName; } }
		public string Value { get { return value; } }
	}

	/// <summary>
	/// A plain Collection&lt;QueryParam&gt; with no extra behaviour; items keep the order they were
	/// added in.
	/// </summary>
	public class QueryParamCollection : Collection<QueryParam>
	{
	}

	/// <summary>
	/// SQL text and its parameters; each ParamName becomes the name of one command parameter, so it
	/// must match a placeholder in Query.
	/// </summary>
	public class PrepQuery
	{
		private readonly string query;
		private readonly QueryParamCollection queryParams;

		public PrepQuery(string query, QueryParamCollection queryParams)
		{
			this.query = query;
			this.queryParams = queryParams;
		}

		public string Query { get { return query; } }
		public QueryParamCollection Params { get { return queryParams; } }
	}
}
