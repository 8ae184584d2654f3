using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	// The pipe message calls of the alerter (EventType etPipe), run on the session for the call.
	public partial class TOraAlerter
	{
		private global::OciAlerter PipeAlerter()
		{
			return FIAlerter as global::OciAlerter;
		}

		/// <summary>Adds Item to the message SendPipeMessage sends next.</summary>
		public void PackMessage([Elrevia.Vcl.Variant] object Item)
		{
			BeginConnection(false);
			try
			{
				PipeAlerter().PackMessage(Item);
			}
			finally
			{
				EndConnection(false);
			}
		}

		/// <summary>The next item of the message received last; Null when none is left.</summary>
		[return: Elrevia.Vcl.Variant]
		public object UnpackMessage()
		{
			BeginConnection(false);
			try
			{
				return PipeAlerter().UnpackMessage();
			}
			finally
			{
				EndConnection(false);
			}
		}

		/// <summary>The type of the next item of the message received last.</summary>
		public MessageKind NextItemType()
		{
			BeginConnection(false);
			try
			{
				return PipeAlerter().NextItemType();
			}
			finally
			{
				EndConnection(false);
			}
		}

		/// <summary>Sends the packed message through the pipe Name (the first event name when empty).</summary>
		public void SendPipeMessage(string Name)
		{
			if (string.IsNullOrEmpty(Name) && FEvents.Count > 0)
				Name = FEvents.get_Strings(0);
			BeginConnection(true);
			try
			{
				PipeAlerter().SendPipeMessage(Name);
				CommitData();
			}
			finally
			{
				EndConnection(true);
			}
		}
	}
}
