/*
 * This interface is internal to its assembly; for a table name it returns constraints as a
 * non-generic Hashtable, so callers must cast its keys and values.
 */
using System.Collections;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal interface IServerConstraints                {	Hashtable GetConstraints(string tableName);	}
}
