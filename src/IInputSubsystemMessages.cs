/*
 * Exposes the MessageWasReceived event and takes input one char per OkKeyDown call.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{        
	public interface IInputSubsystemMessages
	{        
		event MessageWasReceivedEventHandler MessageWasReceived;
		void OkKeyDown(char symbol);     
	}
}
