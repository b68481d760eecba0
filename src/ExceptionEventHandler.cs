/*
 * Delegate type for handlers that receive an ExceptionEventArgs.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public delegate void ExceptionEventHandler(ExceptionEventArgs args);
}
