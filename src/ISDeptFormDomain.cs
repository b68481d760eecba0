/*
 * Bundles the SDept form's five sub-domains, covering SDepts, groups, articles, article-SDept
 * links and updates, behind one object with form-level Save, Clear and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISDeptFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		ISDeptFormSDeptDomain ISDeptDomain          	{get;}
		ISDeptFormGrpDomain IGrpDomain                  {get;}
		ISDeptFormArtDomain IArtDomain          		{get;}
		ISDeptFormArtSDeptDomain IArtSDeptDomain		{get;}
		IUpdateSDeptFormDomain IUpdateSDeptFormDomain	{get;}
	}
}
