/*
 * Changes article-SDept links: Add and Delete take whole arrays of article ids, and Modify edits
 * one link with nullable fields.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISDeptFormUpdateArtSDeptDomain
	{
		/// <summary>
		/// C# requires every implementation to assign callSaveMethod before it returns normally.
		/// </summary>
		void Add(int sDeptId, int[] artIds, out bool callSaveMethod);
		void Delete(int sDeptId, int[] artIds, out bool callSaveMethod);
		void Modify(int artId, int sDeptId, int? artNum, int? keyId, int? shelfLife);	
	}
}
