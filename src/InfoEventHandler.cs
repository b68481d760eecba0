/*
 * Signature shared by every NeedToUpdateDBOperationInformation event here; it carries an
 * InfoEventArgs.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public delegate void InfoEventHandler(object sender, InfoEventArgs e);
}
