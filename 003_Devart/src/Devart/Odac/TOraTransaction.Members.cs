using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	public partial class TOraTransaction
	{
		/// <summary>The global transaction id of a distributed transaction (empty for a local one).</summary>
		protected internal byte[] FTransactionId = new byte[0];

		internal byte[] GetTransactionId()
		{
			return FTransactionId;
		}

		internal void SetTransactionId(byte[] Value)
		{
			CheckInactive();
			FTransactionId = Value ?? new byte[0];
		}

		/// <summary>The branch qualifier the session at Index joins the distributed transaction with.</summary>
		internal byte[] GetBranchQualifier(int Index)
		{
			if (Index < 0 || Index >= FBranchQualifiers.Length)
				return null;
			return FBranchQualifiers[Index];
		}

		/// <summary>
		/// Adds Session to the transaction with its branch qualifier. A local transaction must be
		/// inactive; a session already in the list only gets the new qualifier.
		/// </summary>
		public void AddSession(TOraSession Session, byte[] BranchQualifier)
		{
			if (TransactionType == TTransactionType.ttNative)
				CheckInactive();
			int Index = FConnections.IndexOf(Session);
			if (Index == -1)
				Index = DoAddConnection(Session);
			if (FBranchQualifiers.Length < FConnections.Count)
				Array.Resize(ref FBranchQualifiers, FConnections.Count);
			FBranchQualifiers[Index] = BranchQualifier;
		}
	}
}
