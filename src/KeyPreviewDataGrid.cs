using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Перекрывает ProcessDialogKey: клавиши навигации (стрелки, PageUp, PageDown, Tab)
	/// не обрабатываются как диалоговые
	/// </summary>
	public class KeyPreviewDataGrid : DataGrid
	{
		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch (keyData) 
			{
				case Keys.Up      :
				case Keys.Down    :
				case Keys.Left    :
				case Keys.Right   :
				case Keys.Prior   :
				case Keys.Next    :
				case Keys.Tab     :
				  // Returning false keeps these keys out of dialog handling, so the grid navigates
				  // with them. Keys with modifiers, such as Shift+Tab, do not match and go to
				  // base.
				  return false;
				default :
				  return base.ProcessDialogKey (keyData);
			}
		}
	}
}
