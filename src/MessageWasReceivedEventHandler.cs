/*
 * Handler signature for input subsystem messages, passed in InputSubsystemMessageEventArgs.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public delegate void MessageWasReceivedEventHandler(object sender, InputSubsystemMessageEventArgs e);
}
