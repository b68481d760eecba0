// Stand-in for QuaneRen.MP2003.Globals.CashDesk.MessageService: the message channels a cash desk can send through.
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
	public class MessageSubsystemInfo
	{
		private readonly Guid clientType;

		public MessageSubsystemInfo(Guid clientType)
		{
			this.clientType = clientType;
		}

		public Guid ClientType
		{
			get { return clientType; }
		}
	}

	public static class MessageSubsystems
	{
		private static readonly MessageSubsystemInfo[] clients = new MessageSubsystemInfo[]
		{
			new MessageSubsystemInfo(new Guid("5d0e7a12-3c41-4f8e-9b1a-0c2f6e8d4a01")),
			new MessageSubsystemInfo(new Guid("5d0e7a12-3c41-4f8e-9b1a-0c2f6e8d4a02"))
		};

		public static IEnumerable<MessageSubsystemInfo> Clients
		{
			get { return clients; }
		}
	}
}
