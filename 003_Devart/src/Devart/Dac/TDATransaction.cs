/*
 * Coordinates one database transaction across a list of connections, with an internal transaction
 * object doing the real work. That object is either created from the class GetITransactionClass
 * picks or, in share mode, borrowed from the default connection. StartTransaction, Commit and
 * Rollback first prepare the transaction: they connect any connections in disconnected mode and
 * register every connection with the internal transaction. They notify the SQL monitor before and
 * after the operation and unprepare once the transaction has ended. GainTransaction,
 * AutoCommitTransaction and ReleaseTransaction keep a start count so implicit transactions can
 * nest under explicit ones. Reset and Restore save and reinstate that count around a failover. The
 * rest forwards component plumbing to the helper class.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TComponent = System.ComponentModel.Component;

namespace Devart.Dac
{
	/// <summary>The TDATransaction class is used for transactional work.</summary>
	/// <remarks>
	/// <p>TDATransaction controls a transaction over one or more connections, either as a native or as an MTS transaction.</p>
	/// </remarks>
	/// <seealso cref="TCustomDAConnection"/>
	/// <seealso cref="TDAConnections"/>
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDATransaction : TComponent, IDisposable, IComponentHost, IPersistentObject
	{
		/// <summary>
		/// Guards Dispose so a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Connections this transaction spans. DoAddConnection and DoRemoveConnection keep this
		/// list in step with each connection's own list of transactions.
		/// </summary>
		protected internal TDAConnections FConnections;
		/// <summary>
		/// Action that CloseTransaction and Reset take on a still-open transaction. The constructor
		/// sets it to taRollback.
		/// </summary>
		protected internal TCRTransactionAction FDefaultCloseAction;
		protected internal TCustomDAConnection FDefaultConnection;
		/// <summary>
		/// Set by the constructor when the component is created at design time, cleared again in
		/// Loaded.
		/// </summary>
		protected internal bool FDesignCreate;
		/// <summary>
		/// True after PrepareTransaction only when every connection has DisconnectedMode on.
		/// ReleaseTransaction reads it to decide whether to close early.
		/// </summary>
		protected internal bool FDisconnectedMode;
		/// <summary>
		/// True after StartTransaction. GainTransaction clears it when it starts the transaction
		/// itself, and AutoCommitTransaction consults it.
		/// </summary>
		protected internal bool FExplicitlyStarted;
		/// <summary>
		/// Start count saved by Reset when the internal transaction can be restored after failover;
		/// 0 means Restore has nothing to do.
		/// </summary>
		protected internal int FFailOverSatus;
		/// <summary>
		/// Internal transaction. It is owned and freed here unless FShareTransaction is set, in
		/// which case it belongs to the default connection.
		/// </summary>
		protected internal TCRTransaction FITransaction;
		/// <summary>
		/// Re-entrancy guard so a fatal error raised while DoError closes the transaction does not
		/// start another close.
		/// </summary>
		protected internal bool FInProcessError;
		protected internal TCRIsolationLevel FIsolationLevel;
		protected internal TNotifyEvent FOnCommit;
		protected internal TDATransactionErrorEvent FOnError;
		protected internal TNotifyEvent FOnRollback;
		protected internal TNotifyEvent FOnStart;
		/// <summary>
		/// True between a full (non check-only) PrepareTransaction and the matching
		/// UnPrepareTransaction.
		/// </summary>
		protected internal bool FPrepared;
		protected internal bool FReadOnly;
		/// <summary>
		/// When set, CheckITransaction takes the default connection's internal transaction and
		/// FreeITransaction only drops the reference.
		/// </summary>
		protected internal bool FShareTransaction;
		/// <summary>
		/// Nesting depth: StartTransaction sets it to 1, GainTransaction adds one, and
		/// ReleaseTransaction and the unprepare/reset paths lower it or set it back to 0.
		/// </summary>
		protected internal int FTrStartCount;
		protected internal TTransactionType FTransactionType;
		/// <summary>
		/// Statements executed without a commit. While nonzero, ReleaseTransaction in disconnected
		/// mode leaves the transaction open.
		/// </summary>
		protected internal int FUnCommitedStatementCount;
		/// <summary>
		/// Assigning the same connection is a no-op. Otherwise the old one is removed from the list
		/// and stops notifying, and the new one is added and asks to be notified, so Notification
		/// can clear it when destroyed. Removing the old connection already nulls
		/// FDefaultConnection inside InternalRemoveConnection; the final assignment sets the new
		/// value.
		/// </summary>
		internal void SetDefaultConnection(TCustomDAConnection Value)
		{
			if(!object.Equals(Value, FDefaultConnection))
			{
				if(FDefaultConnection != null)
				{
					FDefaultConnection.RemoveFreeNotification(this);
					DoRemoveConnection(FDefaultConnection);
				}
				if(Value != null)
				{
					DoAddConnection(Value);
					Value.FreeNotification(this);
				}
				FDefaultConnection = Value;
			}
		}

		/// <summary>
		/// Allowed only while inactive; CheckInactive throws otherwise. With no internal
		/// transaction yet, the value is only stored and SetITransaction applies it later.
		/// </summary>
		internal void SetIsolationLevel(TCRIsolationLevel Value)
		{
			CheckInactive();
			if(FITransaction != null)
				FITransaction.SetProp(35, Value);
			FIsolationLevel = Value;
		}

		internal void SetReadOnly(bool Value)
		{
			CheckInactive();
			if(FITransaction != null)
				FITransaction.SetProp(37, Value);
			FReadOnly = Value;
		}

		/// <summary>
		/// A changed type frees the internal transaction, so the next CheckITransaction builds one
		/// of the class the new type calls for.
		/// </summary>
		internal void SetTransactionType(TTransactionType Value)
		{
			CheckInactive();
			if(FTransactionType != Value)
			{
				FreeITransaction();
				FTransactionType = Value;
			}
		}

		internal TCustomDAConnection GetConnection(int Index)
		{
			TCustomDAConnection result = FConnections[Index];
			return result;
		}

		internal int GetConnectionsCount()
		{
			int result = FConnections.Count;
			return result;
		}

		/// <summary>
		/// Asks without allowing activation; with no internal transaction the answer is false.
		/// </summary>
		internal bool GetActive()
		{
			bool result = DetectInTransaction(false);
			return result;
		}

		/// <summary>
		/// False when there is no default connection, or when this object is that connection's
		/// internal default transaction.
		/// </summary>
		protected internal bool IsInternalTrStored()
		{
			bool result;
			if(FDefaultConnection != null)
				result = !object.Equals(FDefaultConnection.FInternalDefTransaction, this);
			else
				result = false;
			return result;
		}

		protected internal virtual void Loaded()
		{
			Elrevia.Vcl.TComponentHelper.Loaded(this);
			FDesignCreate = false;
		}

		void IComponentHost.Loaded()
		{
			this.Loaded();
		}

		/// <summary>
		/// Clearing goes through the DefaultConnection setter, so the dying connection is also
		/// removed from the list before the base handling runs.
		/// </summary>
		protected internal virtual void Notification(TComponent AComponent, TOperation Operation)
		{
			if(Operation == TOperation.opRemove)
				if(object.Equals(AComponent, DefaultConnection))
					DefaultConnection = null;
			Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
		}

		void IComponentHost.Notification(TComponent AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		/// <summary>
		/// ttMTS gets the MTS factory. Any other type hits an assertion meant for descendants that
		/// override this for their native class, and otherwise falls back to the base class
		/// reference.
		/// </summary>
		protected internal virtual TCRTransaction.CrTransactionClassRef GetITransactionClass()
		{
			TCRTransaction.CrTransactionClassRef result;
			if(FTransactionType == TTransactionType.ttMTS)
				result = TMTSTransaction.MTSTransactionFactory.Instance;
			else
			{
				Elrevia.Delphi.Units.System.AssertFailure("Must be overrided", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 15976);
				result = TCRTransaction.CrTransactionClassRef.Instance;
			}
			return result;
		}

		/// <summary>
		/// The current internal transaction is kept only if it is an instance of the class the
		/// current type requires. Otherwise it is replaced: in share mode by the default
		/// connection's own internal transaction (both the connection and its internal connection
		/// must exist), else by a newly created one.
		/// </summary>
		protected internal void CheckITransaction()
		{
			TCRTransaction.CrTransactionClassRef ITransactionClass = GetITransactionClass();
			if(!ITransactionClass.InstanceType().IsInstanceOfType(FITransaction))
			{
				FreeITransaction();
				if(FShareTransaction && (FDefaultConnection == null))
					Elrevia.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 15990);
				if(FShareTransaction)
				{
					if(FDefaultConnection.FIConnection == null)
						Elrevia.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 15992);
					SetITransaction(FDefaultConnection.FIConnection.GetInternalTransaction());
				}
				else
					CreateITransaction();
			}
		}

		protected internal void CreateITransaction()
		{
			SetITransaction(GetITransactionClass().CreateInstance() as TCRTransaction);
		}

		/// <summary>
		/// Frees any previous internal transaction first, then pushes the stored isolation level
		/// and read-only flag, the error handler and a back-reference. Settings made while no
		/// internal transaction existed therefore take effect here.
		/// </summary>
		protected internal virtual void SetITransaction(TCRTransaction Value)
		{
			if(FITransaction != null)
				FreeITransaction();
			FITransaction = Value;
			if(FITransaction != null)
			{
				FITransaction.SetProp(35, FIsolationLevel);
				FITransaction.SetProp(37, FReadOnly);
				FITransaction.set_OnError(DoError);
				FITransaction.Component = this;
			}
		}

		/// <summary>
		/// A shared internal transaction belongs to the default connection and is not freed; the
		/// reference is cleared in either case.
		/// </summary>
		protected internal void FreeITransaction()
		{
			if(!FShareTransaction)
				FITransaction?.Free();
			FITransaction = null;
		}

		/// <summary>
		/// Every dataset, metadata object and SQL object on every connection that names this as its
		/// Transaction is detached. Then each connection is removed, walking from the last index
		/// down, because DoRemoveConnection shrinks FConnections and lower indices stay valid.
		/// </summary>
		protected internal void ClearRefs()
		{
			int I;
			int i;
			int countBack;
			int i_  = 0;
			// count starts as the last index and becomes an exclusive end after count++. For
			// example, 3 connections give 2, then 3, and i visits 0, 1, 2. An empty list gives -1
			// and the loop is skipped.
			int count  = FConnections.Count - 1;
			i = i_;
			if(count >= i)
			{
				count++;
				do
				{
					int _i  = 0;
					countBack = FConnections[i].DataSetCount - 1;
					I = _i;
					if(countBack >= I)
					{
						countBack++;
						do
						{
							// Entries are checked for either dataset type; anything else is left
							// alone.
							if(FConnections[i][I] is TCustomDADataSet)
							{
								if(object.Equals((FConnections[i][I] as TCustomDADataSet).Transaction, this))
									(FConnections[i][I] as TCustomDADataSet).Transaction = null;
							}
							else
							{
								if((FConnections[i][I] is TDAMetaData) && object.Equals((FConnections[i][I] as TDAMetaData).Transaction, this))
									(FConnections[i][I] as TDAMetaData).Transaction = null;
							}
							I++;
						} while(I != countBack);
					}
					int _i_  = 0;
					countBack = FConnections[i].FSQLs.Count - 1;
					I = _i_;
					if(countBack >= I)
					{
						countBack++;
						do
						{
							if(object.Equals((FConnections[i].FSQLs[I] as TCustomDASQL).Transaction, this))
								(FConnections[i].FSQLs[I] as TCustomDASQL).Transaction = null;
							I++;
						} while(I != countBack);
					}
					i++;
				} while(i != count);
			}
			i = FConnections.Count - 1;
			if(i >= 0)
			{
				do
				{
					DoRemoveConnection(FConnections[i]);
					i--;
				} while(i != -1);
			}
		}

		/// <summary>
		/// The base version ignores CanActivate and only asks the internal transaction.
		/// </summary>
		protected internal virtual bool DetectInTransaction([DefaultParameterValue(false)] bool CanActivate)
		{
			bool result;
			if(FITransaction != null)
				result = FITransaction.GetInTransaction();
			else
				result = false;
			return result;
		}

		protected internal void CheckActive()
		{
			if(!Active)
				throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotInTransaction"));
		}

		protected internal void CheckInactive()
		{
			if(Active)
				throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SInTransaction"));
		}

		/// <summary>
		/// When active, this detaches every object using this transaction and applies the default
		/// close action. If that fails, the internal transaction is reset instead. At nesting depth
		/// 1 each connection is disconnected. Counters are always cleared and the transaction
		/// unprepared afterwards.
		/// </summary>
		protected internal void Reset()
		{
			if(Active)
			{
				// Saves the depth for Restore. For example, an explicit start plus one
				// GainTransaction leaves 2, and Restore puts 2 back.
				if(FITransaction.CanRestoreAfterFailover())
					FFailOverSatus = FTrStartCount;
				else
					FFailOverSatus = 0;
				int I;
				int i;
				int countBack;
				int i_  = 0;
				int count  = FConnections.Count - 1;
				i = i_;
				if(count >= i)
				{
					count++;
					do
					{
						int _i  = 0;
						countBack = FConnections[i].DataSetCount - 1;
						I = _i;
						if(countBack >= I)
						{
							countBack++;
							do
							{
								// Each disconnect error is caught and discarded so one failing
								// dataset does not stop the others.
								if((FConnections[i][I] is TCustomDADataSet) && object.Equals((FConnections[i][I] as TCustomDADataSet).UsedTransaction(), this) && ((FConnections[i][I] as TCustomDADataSet).FIRecordSet != null))
									try
									{
										(FConnections[i][I] as TCustomDADataSet).FIRecordSet.Disconnect();
									}
									catch(Exception __e)
									{
										Elrevia.Delphi.Units.System.CurrentException = __e;
										Elrevia.Delphi.Units.System.CurrentException = null;
									}
								I++;
							} while(I != countBack);
						}
						int _i_  = 0;
						countBack = FConnections[i].FSQLs.Count - 1;
						I = _i_;
						if(countBack >= I)
						{
							countBack++;
							do
							{
								if(object.Equals((FConnections[i].FSQLs[I] as TCustomDASQL).UsedTransaction(), this))
									try
									{
										(FConnections[i].FSQLs[I] as TCustomDASQL).Disconnect();
									}
									catch(Exception __e)
									{
										Elrevia.Delphi.Units.System.CurrentException = __e;
										Elrevia.Delphi.Units.System.CurrentException = null;
									}
								I++;
							} while(I != countBack);
						}
						i++;
					} while(i != count);
				}
				try
				{
					// taNone matches neither case, so the transaction is left as it is.
					switch(FDefaultCloseAction)
					{
						case TCRTransactionAction.taCommit:
							FITransaction.Commit();
							break;
						case TCRTransactionAction.taRollback:
							FITransaction.Rollback();
							break;
					}
				}
				catch(Exception __e)
				{
					object E = __e is RuntimeWrappedException ? ((RuntimeWrappedException)__e).WrappedException : __e;
					Elrevia.Delphi.Units.System.CurrentException = E;
					// A failed commit or rollback falls back to resetting the internal transaction
					// so Reset can finish.
					FITransaction.Reset();
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
				// Only the outermost level disconnects the connections; deeper levels leave them
				// connected.
				if(FTrStartCount == 1)
				{
					int _i = 0;
					int count_ = FConnections.Count - 1;
					i = _i;
					if(count_ >= i)
					{
						count_++;
						do
						{
							FConnections[i].InternalDisconnect();
							i++;
						} while(i != count_);
					}
				}
			}
			else
				FFailOverSatus = 0;
			FTrStartCount = 0;
			FExplicitlyStarted = false;
			FUnCommitedStatementCount = 0;
			UnPrepareTransaction();
		}

		/// <summary>
		/// Restarts the internal transaction directly, with no preparation, monitor calls or
		/// OnStart, then puts back the depth Reset saved. A saved value of 0 does nothing.
		/// </summary>
		protected internal void Restore()
		{
			if(FFailOverSatus > 0)
			{
				if(!Active)
					FITransaction.StartTransaction();
				FTrStartCount = FFailOverSatus;
			}
		}

		/// <summary>
		/// Only connections that support multiple transactions are visited. Each dataset, metadata
		/// and SQL object using this transaction gets ConnectChange(connection, false) before
		/// Commit or Rollback ends it.
		/// </summary>
		protected internal void CloseDataSets()
		{
			int I;
			int i;
			int countBack;
			int i_  = 0;
			int count  = FConnections.Count - 1;
			i = i_;
			if(count >= i)
			{
				count++;
				do
				{
					if(FConnections[i].IsMultipleTransactionsSupported())
					{
						int _i  = 0;
						countBack = FConnections[i].DataSetCount - 1;
						I = _i;
						if(countBack >= I)
						{
							countBack++;
							do
							{
								if(FConnections[i][I] is TCustomDADataSet)
								{
									if(object.Equals((FConnections[i][I] as TCustomDADataSet).UsedTransaction(), this))
										(FConnections[i][I] as TCustomDADataSet).ConnectChange(FConnections[i], false);
								}
								else
								{
									if((FConnections[i][I] is TDAMetaData) && object.Equals((FConnections[i][I] as TDAMetaData).UsedTransaction(), this))
										(FConnections[i][I] as TDAMetaData).ConnectChange(FConnections[i], false);
								}
								I++;
							} while(I != countBack);
						}
						int _i_  = 0;
						countBack = FConnections[i].FSQLs.Count - 1;
						I = _i_;
						if(countBack >= I)
						{
							countBack++;
							do
							{
								if(object.Equals((FConnections[i].FSQLs[I] as TCustomDASQL).UsedTransaction(), this))
									(FConnections[i].FSQLs[I] as TCustomDASQL).ConnectChange(FConnections[i], false);
								I++;
							} while(I != countBack);
						}
					}
					i++;
				} while(i != count);
			}
		}

		/// <summary>
		/// Applies the default close action if active. An EDAError is swallowed only while the
		/// component is being destroyed and the error is fatal. Otherwise Force decides: without it
		/// the error propagates, with it the internal transaction is reset. Other exceptions
		/// propagate unless Force is set, and are then dropped without a reset.
		/// </summary>
		protected internal virtual void CloseTransaction([DefaultParameterValue(false)] bool Force)
		{
			if(Active)
			{
				try
				{
					switch(FDefaultCloseAction)
					{
						case TCRTransactionAction.taCommit:
							Commit();
							break;
						case TCRTransactionAction.taRollback:
							Rollback();
							break;
					}
				}
				catch(EDAError __e)
				{
					Elrevia.Delphi.Units.System.CurrentException = __e;
					EDAError E = __e;
					if((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & (TComponentState.csDestroying)) == 0 || !E.IsFatalError())
					{
						if(!Force)
							throw;
						else
							if(FITransaction != null)
							FITransaction.Reset();
					}
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
				catch(Exception __e)
				{
					object E = __e is RuntimeWrappedException ? ((RuntimeWrappedException)__e).WrappedException : __e;
					Elrevia.Delphi.Units.System.CurrentException = E;
					if(!Force)
						throw;
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}

		/// <summary>
		/// StartTransaction sets the count to 1, so the incremented value is saved and put back.
		/// The transaction is marked implicit. Example: 0 becomes 1, start, restore 1; with an
		/// explicit transaction open, 1 simply becomes 2.
		/// </summary>
		protected internal virtual void GainTransaction()
		{
			FTrStartCount++;
			int oldCount = FTrStartCount;
			if((FTrStartCount == 1) && !Active)
			{
				StartTransaction();
				FExplicitlyStarted = false;
			}
			FTrStartCount = oldCount;
		}

		/// <summary>
		/// A commit happens only when asked and the transaction is implicit, or when a descendant
		/// allows committing explicit ones. Depth 1 commits fully; a deeper level uses a retaining
		/// commit so outer users keep the transaction; depth 0 does nothing. Otherwise the
		/// statement is counted as uncommitted.
		/// </summary>
		protected internal virtual void AutoCommitTransaction(bool NeedCommit)
		{
			if(NeedCommit && ((!FExplicitlyStarted) || (CanAutoCommitExplicitTransaction())))
				if(FTrStartCount == 1)
					Commit();
				else
				{
					if(FTrStartCount > 1)
						DoCommitRetaining();
				}
			else
				FUnCommitedStatementCount++;
		}

		/// <summary>
		/// At depth 1 only disconnected mode matters: with no uncommitted statements the
		/// transaction is closed, otherwise the depth drops to 0 and the transaction stays open.
		/// Without disconnected mode the depth stays 1. Deeper levels just decrement.
		/// </summary>
		protected internal virtual void ReleaseTransaction()
		{
			if(FTrStartCount == 1)
			{
				if(FDisconnectedMode)
				{
					if(FUnCommitedStatementCount == 0)
						CloseTransaction(false);
					else
						FTrStartCount--;
				}
			}
			else
			{
				if(FTrStartCount > 1)
					FTrStartCount--;
			}
		}

		/// <summary>
		/// The base class lets explicit transactions be auto-committed; descendants may refuse.
		/// </summary>
		protected internal virtual bool CanAutoCommitExplicitTransaction()
		{
			bool result = true;
			return result;
		}

		[return: TAliasType(typeof(ClassReference))]
		protected internal virtual ClassReference SQLMonitorClass()
		{
			ClassReference result = null;
			Elrevia.Delphi.Units.System.AssertFailure("Must be overrided", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 16210);
			return result;
		}

		/// <summary>
		/// The default connection wins, then the first listed connection, then null for an empty
		/// list.
		/// </summary>
		protected internal virtual TCustomDAConnection UsedConnection()
		{
			TCustomDAConnection result;
			if(FDefaultConnection != null)
				result = FDefaultConnection;
			else
			{
				if(FConnections.Count > 0)
					result = FConnections[0];
				else
					result = null;
			}
			return result;
		}

		/// <summary>
		/// Three phases. First, every connection must already be connected, except those in
		/// disconnected mode when CheckOnly is false. Second, without CheckOnly, disconnected-mode
		/// connections are connected here. Third, the internal transaction is checked and every
		/// connection is registered with it.
		/// </summary>
		protected internal void PrepareTransaction([DefaultParameterValue(false)] bool CheckOnly)
		{
			int i;
			int I;
			int countBack;
			int i_  = 0;
			int count  = FConnections.Count - 1;
			i = i_;
			if(count >= i)
			{
				count++;
				do
				{
					if(CheckOnly || !FConnections[i].Options.DisconnectedMode)
						if(!FConnections[i].Connected)
							throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionInTransactionNotActive"));
					i++;
				} while(i != count);
			}
			int count_;
			if(!CheckOnly)
			{
				int _i  = 0;
				count_ = FConnections.Count - 1;
				i = _i;
				if(count_ >= i)
				{
					count_++;
					do
					{
						if(FConnections[i].Options.DisconnectedMode)
						{
							try
							{
								FConnections[i].InternalConnect();
							}
							catch(Exception __e)
							{
								object E = __e is RuntimeWrappedException ? ((RuntimeWrappedException)__e).WrappedException : __e;
								Elrevia.Delphi.Units.System.CurrentException = E;
								// Rollback covers indices 0 through i inclusive. For example, a
								// failure at i=2 checks 0, 1 and 2 and disconnects only those that
								// are in disconnected mode and connected.
								int _I  = 0;
								countBack = i;
								I = _I;
								if(countBack >= I)
								{
									countBack++;
									do
									{
										if(FConnections[I].Options.DisconnectedMode && FConnections[I].Connected)
											FConnections[I].InternalDisconnect();
										I++;
									} while(I != countBack);
								}
								throw;
							}
						}
						i++;
					} while(i != count_);
				}
			}
			CheckITransaction();
			// Starts true and is ANDed per connection, so an empty list stays true. One connection
			// without disconnected mode makes it false.
			FDisconnectedMode = true;
			int _i_  = 0;
			count_ = FConnections.Count - 1;
			i = _i_;
			if(count_ >= i)
			{
				count_++;
				do
				{
					FITransaction.AddConnection(FConnections[i].FIConnection);
					FDisconnectedMode = (FDisconnectedMode && FConnections[i].Options.DisconnectedMode) ? true : false;
					i++;
				} while(i != count_);
			}
			// A check-only call, used by the savepoint methods, registers connections but leaves
			// FPrepared false, so the next Commit or Rollback still prepares fully.
			FPrepared = !CheckOnly;
		}

		/// <summary>
		/// Runs only when prepared. It clears the counters and restores auto-commit on connections
		/// that lack multiple-transaction support, undoing StartTransaction's SuppressAutoCommit.
		/// Then each connection is disconnected.
		/// </summary>
		protected internal void UnPrepareTransaction()
		{
			if(FPrepared)
			{
				FPrepared = false;
				FTrStartCount = 0;
				FExplicitlyStarted = false;
				FUnCommitedStatementCount = 0;
				int i;
				int count;
				int i_  = 0;
				int count_  = FConnections.Count - 1;
				i = i_;
				if(count_ >= i)
				{
					count_++;
					do
					{
						if(!FConnections[i].IsMultipleTransactionsSupported())
							FConnections[i].RestoreAutoCommit();
						i++;
					} while(i != count_);
				}
				int _i  = 0;
				count = FConnections.Count - 1;
				i = _i;
				if(count >= i)
				{
					count++;
					do
					{
						FConnections[i].InternalDisconnect();
						i++;
					} while(i != count);
				}
			}
		}

		/// <summary>
		/// Requires an active transaction. The monitor is notified before (true) and after (false)
		/// with a shared SessionID. The transaction stays open, but the uncommitted count is
		/// cleared.
		/// </summary>
		protected internal virtual void DoCommitRetaining()
		{
			CheckActive();
			uint SessionID = 0;
			TCustomDASQLMonitor.TRCommitRetaining(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, ref SessionID, true);
			FITransaction.CommitRetaining();
			FUnCommitedStatementCount = 0;
			TCustomDASQLMonitor.TRCommitRetaining(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, ref SessionID, false);
		}

		protected internal virtual void DoRollbackRetaining()
		{
			CheckActive();
			uint SessionID = 0;
			TCustomDASQLMonitor.TRRollbackRetaining(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, ref SessionID, true);
			FITransaction.RollbackRetaining();
			FUnCommitedStatementCount = 0;
			TCustomDASQLMonitor.TRRollbackRetaining(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, ref SessionID, false);
		}

		/// <summary>
		/// If not prepared, only the check-only preparation runs before the savepoint is set.
		/// </summary>
		protected internal virtual void DoSavepoint([In] string Name)
		{
			if(!FPrepared)
				PrepareTransaction(true);
			uint SessionID = 0;
			TCustomDASQLMonitor.TRSavepoint(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, Name, ref SessionID, true);
			FITransaction.Savepoint(Name);
			TCustomDASQLMonitor.TRSavepoint(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, Name, ref SessionID, false);
		}

		protected internal virtual void DoReleaseSavepoint([In] string Name)
		{
			if(!FPrepared)
				PrepareTransaction(true);
			uint SessionID = 0;
			TCustomDASQLMonitor.TRReleaseSavepoint(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, Name, ref SessionID, true);
			FITransaction.ReleaseSavepoint(Name);
			TCustomDASQLMonitor.TRReleaseSavepoint(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, Name, ref SessionID, false);
		}

		protected internal virtual void DoRollbackToSavepoint([In] string Name)
		{
			if(!FPrepared)
				PrepareTransaction(true);
			uint SessionID = 0;
			TCustomDASQLMonitor.TRRollbackToSavepoint(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, Name, ref SessionID, true);
			FITransaction.RollbackToSavepoint(Name);
			TCustomDASQLMonitor.TRRollbackToSavepoint(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this, Name, ref SessionID, false);
		}

		/// <summary>
		/// An active MTS transaction enlists the new connection; an active native transaction is
		/// first closed with the default close action. Adding a connection already listed returns
		/// its existing index.
		/// </summary>
		protected internal int InternalAddConnection(TCustomDAConnection Connection)
		{
			if(Active)
				if(TransactionType == TTransactionType.ttMTS)
					FITransaction.AddConnection(Connection.FIConnection);
				else
					CloseTransaction(false);
			int Index = FConnections.IndexOf(Connection);
			if(Index == -1)
				Index = FConnections.Add(Connection);
			return Index;
		}

		/// <summary>
		/// An active native transaction is closed first. The default connection reference is
		/// cleared if it matches, and the connection is unregistered from an owned internal
		/// transaction. A shared internal transaction is left untouched.
		/// </summary>
		protected internal void InternalRemoveConnection(TCustomDAConnection Connection)
		{
			if(Active && (TransactionType != TTransactionType.ttMTS))
				CloseTransaction(false);
			if(object.Equals(Connection, FDefaultConnection))
				FDefaultConnection = null;
			FConnections.Remove(Connection);
			if(!FShareTransaction && (Connection != null) && (FITransaction != null))
				FITransaction.RemoveConnection(Connection.FIConnection);
		}

		/// <summary>
		/// Updates both sides: this list and the connection's own list of transactions.
		/// </summary>
		protected internal virtual int DoAddConnection(TCustomDAConnection Connection)
		{
			int result = InternalAddConnection(Connection);
			Connection?.InternalAddTransaction(this);
			return result;
		}

		protected internal virtual void DoRemoveConnection(TCustomDAConnection Connection)
		{
			InternalRemoveConnection(Connection);
			Connection?.InternalRemoveTransaction(this);
		}

		/// <summary>
		/// Always takes index 0 because each removal shortens the list.
		/// </summary>
		protected internal void DoClearConnections()
		{
			while(FConnections.Count > 0)
				DoRemoveConnection(FConnections[0]);
		}

		/// <summary>
		/// Installed as the internal transaction's error handler by SetITransaction. The error is
		/// logged to the monitor, then OnError may change Fail. A fatal error force-closes the
		/// transaction, with any close error discarded and FInProcessError blocking recursion.
		/// </summary>
		protected internal void DoError(Exception E, ref bool Fail)
		{
			TCustomDASQLMonitor.DBError(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, E as EDAError);
			if(FOnError != null)
				FOnError(this, E as EDAError, ref Fail);
			if(!FInProcessError && (E as EDAError).IsFatalError())
			{
				FInProcessError = true;
				try
				{
					CloseTransaction(true);
				}
				catch(Exception __e)
				{
					object EE = __e is RuntimeWrappedException ? ((RuntimeWrappedException)__e).WrappedException : __e;
					Elrevia.Delphi.Units.System.CurrentException = EE;
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
				FInProcessError = false;
			}
		}

		/// <summary>Provides access to a connection given by its index.</summary>
		/// <param name="Index">Contains the index of the connection in the list of connections.</param>
		[IndexerName("Connections")]
		protected internal TCustomDAConnection this[int Index]
		{
			get
			{
				TCustomDAConnection result = GetConnection(Index);
				return result;
			}
		}

		/// <summary>Stores the number of connections.</summary>
		protected internal int ConnectionsCount
		{
			get
			{
				int result = GetConnectionsCount();
				return result;
			}
		}

		/// <summary>Defines the type of transaction, native or MTS.</summary>
		/// <value>
		/// <p>If TransactionType = ttMTS, an MTS transaction will be used.</p>
		/// </value>
		protected internal TTransactionType TransactionType
		{
			get
			{
				TTransactionType result = FTransactionType;
				return result;
			}
			set
			{
				SetTransactionType(value);
			}
		}

		/// <summary>Specifies the isolation level for a transaction.</summary>
		/// <value>
		/// <p>Default value is ilReadCommitted. It can be changed only while the transaction is inactive.</p>
		/// </value>
		protected internal TCRIsolationLevel IsolationLevel
		{
			get
			{
				TCRIsolationLevel result = FIsolationLevel;
				return result;
			}
			set
			{
				SetIsolationLevel(value);
			}
		}

		/// <summary>Indicates whether a read-only transaction should be initiated.</summary>
		protected internal bool ReadOnly
		{
			get
			{
				bool result = FReadOnly;
				return result;
			}
			set
			{
				SetReadOnly(value);
			}
		}

		/// <summary>
		/// Defaults: native type, read-committed isolation, rollback on close.
		/// </summary>
		public TDATransaction(TComponent AOwner)
		{
			Elrevia.Vcl.TComponentHelper.Create(this, AOwner);
			FDesignCreate = (Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
			FConnections = new TDAConnections();
			FTransactionType = TTransactionType.ttNative;
			FIsolationLevel = TCRIsolationLevel.ilReadCommitted;
			FDefaultCloseAction = TCRTransactionAction.taRollback;
		}

		/// <summary>Closes the transaction, detaches it from its connections and releases the internal transaction.</summary>
		public virtual void Dispose()
		{
			if(!Disposed_)
			{
				CloseTransaction(true);
				ClearRefs();
				FreeITransaction();
				FConnections.Free();
				if(!FShareTransaction)
					TCustomDASQLMonitor.ObjectDestroyed(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory, this);
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>Indicates whether transaction is in active state.</summary>
		[Browsable(false)]
		public bool Active
		{
			get
			{
				bool result = GetActive();
				return result;
			}
		}

		/// <summary>The method starts transaction.</summary>
		public virtual void StartTransaction()
		{
			CheckInactive();
			int i;
			int i_  = 0;
			int count  = FConnections.Count - 1;
			i = i_;
			if(count >= i)
			{
				count++;
				do
				{
					if(!FConnections[i].IsMultipleTransactionsSupported())
						if(FConnections[i].DetectInTransaction(false))
							throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SMultipleTransactionsNotSupported"));
					i++;
				} while(i != count);
			}
			PrepareTransaction(false);
			int count_;
			bool Repeat;
			TCustomDAConnection Connection;
			uint SessionID = 0;
			(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory).TRStart(this, ref SessionID, true);
			Connection = null;
			// Only a single-connection transaction pushes the clTransStart operation so a failover
			// can be attributed. With several connections Connection stays null.
			if(FConnections.Count == 1)
			{
				Connection = FConnections[0];
				Connection.PushOperation(TConnLostCause.clTransStart, Connection.IsFailOverAllowed());
			}
			try
			{
				do
				{
					Repeat = false;
					try
					{
						FITransaction.StartTransaction();
					}
					catch(EFailOver __e)
					{
						Elrevia.Delphi.Units.System.CurrentException = __e;
						EFailOver E = __e;
						// Only a failover caused by this start is retried: the connection is
						// restored, the transaction re-prepared and the start repeated. Other
						// failovers propagate.
						if(E.FConnLostCause == TConnLostCause.clTransStart)
						{
							Connection.RestoreAfterFailOver();
							PrepareTransaction(false);
							Repeat = true;
						}
						else
							throw;
						Elrevia.Delphi.Units.System.CurrentException = null;
					}
				} while(Repeat);
			}
			finally
			{
				if(Connection != null)
					Connection.PopOperation();
				// If the start did not leave the transaction active, connections opened by
				// PrepareTransaction are disconnected again.
				if(!Active)
				{
					int _i  = 0;
					int count__ = FConnections.Count - 1;
					i = _i;
					if(count__ >= i)
					{
						count__++;
						do
						{
							TDBAccessUtils.InternalDisconnect(TDBAccessUtils.DBAccessUtilsFactory.Instance, FConnections[i]);
							i++;
						} while(i != count__);
					}
				}
			}
			int _i_  = 0;
			count_ = FConnections.Count - 1;
			i = _i_;
			if(count_ >= i)
			{
				count_++;
				do
				{
					// Auto-commit is suppressed on connections that cannot hold multiple
					// transactions; UnPrepareTransaction restores it.
					if(!FConnections[i].IsMultipleTransactionsSupported())
						FConnections[i].SuppressAutoCommit();
					i++;
				} while(i != count_);
			}
			FTrStartCount = 1;
			FExplicitlyStarted = true;
			(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory).TRStart(this, ref SessionID, false);
			if(FOnStart != null)
				FOnStart(this);
		}

		/// <summary>The method commits transaction.</summary>
		/// <remarks>After calling this method transaction becomes inactive. All changes that have been made in datasets become permanent in a database.</remarks>
		public virtual void Commit()
		{
			if(!FPrepared)
				PrepareTransaction(false);
			uint SessionID = 0;
			(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory).TRCommit(this, ref SessionID, true);
			CloseDataSets();
			try
			{
				FITransaction.Commit();
				(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory).TRCommit(this, ref SessionID, false);
			}
			finally
			{
				// Unprepares even when the commit threw, unless the internal transaction reports
				// it is still in a transaction.
				if((FITransaction == null) || !FITransaction.GetInTransaction())
					UnPrepareTransaction();
			}
			if(FOnCommit != null)
				FOnCommit(this);
		}

		/// <summary>The method rolls back a transaction.</summary>
		/// <remarks>After calling this method transaction becomes inactive. All changes that have been made in datasets become undone.</remarks>
		public virtual void Rollback()
		{
			if(!FPrepared)
				PrepareTransaction(false);
			uint SessionID = 0;
			(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory).TRRollback(this, ref SessionID, true);
			CloseDataSets();
			try
			{
				FITransaction.Rollback();
				(SQLMonitorClass() as TCustomDASQLMonitor.MonitorFactory).TRRollback(this, ref SessionID, false);
			}
			finally
			{
				if((FITransaction == null) || !FITransaction.GetInTransaction())
					UnPrepareTransaction();
			}
			if(FOnRollback != null)
				FOnRollback(this);
		}

		/// <summary>Specifies the connection object to work with.</summary>
		[Browsable(false)]
		public TCustomDAConnection DefaultConnection
		{
			get
			{
				TCustomDAConnection result = FDefaultConnection;
				return result;
			}
			set
			{
				SetDefaultConnection(value);
			}
		}

		/// <summary>Specifies the action to be taken if the transaction is closed.</summary>
		/// <value>
		/// <p>taNone leaves changes made in the transaction unchanged.</p>
		/// <p>taRollback performs a rollback of the changes made in the transaction.</p>
		/// <p>taCommit performs a commit of the changes made in the transaction.</p>
		/// </value>
		[Browsable(false)]
		public TCRTransactionAction DefaultCloseAction
		{
			get
			{
				TCRTransactionAction result = FDefaultCloseAction;
				return result;
			}
			// No active check; the new action applies at the next CloseTransaction or Reset.
			set
			{
				FDefaultCloseAction = value;
			}
		}

		/// <summary>
		/// Accessors are synchronized on the instance, as are the event add and remove methods
		/// below.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDATransactionErrorEvent get_OnError()
		{
			TDATransactionErrorEvent result = FOnError;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnError(TDATransactionErrorEvent Value)
		{
			FOnError = Value;
		}

		/// <summary>Occurs when an error happens in the transaction.</summary>
		[Browsable(false)]
		public event TDATransactionErrorEvent OnError
		{
			// Single-slot event: adding replaces any earlier handler instead of combining them,
			// and removing clears the slot only if the same delegate is passed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnError(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if((object)get_OnError() == (object)value)
					set_OnError(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnStart()
		{
			TNotifyEvent result = FOnStart;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStart(TNotifyEvent Value)
		{
			FOnStart = Value;
		}

		/// <summary>Occurs after a transaction was started.</summary>
		[Browsable(false)]
		public event TNotifyEvent OnStart
		{
			// Single-slot like OnError: the last added handler is the only one.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnStart(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if((object)get_OnStart() == (object)value)
					set_OnStart(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCommit()
		{
			TNotifyEvent result = FOnCommit;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCommit(TNotifyEvent Value)
		{
			FOnCommit = Value;
		}

		/// <summary>Occurs after a transaction was commited.</summary>
		[Browsable(false)]
		public event TNotifyEvent OnCommit
		{
			// Single-slot like OnError; removal needs the same delegate instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCommit(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if((object)get_OnCommit() == (object)value)
					set_OnCommit(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnRollback()
		{
			TNotifyEvent result = FOnRollback;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRollback(TNotifyEvent Value)
		{
			FOnRollback = Value;
		}

		/// <summary>Occurs after a transaction was rolled back.</summary>
		[Browsable(false)]
		public event TNotifyEvent OnRollback
		{
			// Single-slot like OnError; removal needs the same delegate instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRollback(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if((object)get_OnRollback() == (object)value)
					set_OnRollback(null);
			}
		}

		/// <summary>
		/// From here on, members forward component and persistence behavior to the helper classes,
		/// passing this. Explicit interface members route through the protected virtual versions so
		/// overrides are honored.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return Elrevia.Vcl.TComponentHelper.GetName(this);
		}

		[SpecialName()]
		[return: TComponentName]
		public string get_Name()
		{
			string result = GetName();
			return result;
		}

		protected internal virtual void SetName([In] [TComponentName] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
		}

		void IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		[SpecialName()]
		public void set_Name([In] [TComponentName] string NewName)
		{
			SetName(NewName);
		}

		public bool stored_Name()
		{
			return Elrevia.Vcl.TComponentHelper.stored_Name(this);
		}

		[return: Variant]
		protected internal object GetTag()
		{
			return Elrevia.Vcl.TComponentHelper.GetTag(this);
		}

		[Variant]
		[Browsable(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object result = GetTag();
				return result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}

		protected internal void SetTag([Variant] object Value)
		{
			Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In] [TComponentName] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}

		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, TComponent Root)
		{
			Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}

		void IComponentHost.GetChildren(TGetChildProc Proc, TComponent Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual TComponent GetChildOwner()
		{
			return Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
		}

		TComponent IComponentHost.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual TComponent GetChildParent()
		{
			return Elrevia.Vcl.TComponentHelper.GetChildParent(this);
		}

		TComponent IComponentHost.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return Elrevia.Vcl.TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void PaletteCreated()
		{
			Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
		}

		void IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
		}

		void IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(TComponent Child, int Order)
		{
			Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void IComponentHost.SetChildOrder(TComponent Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			Elrevia.Vcl.TComponentHelper.Updating(this);
		}

		void IComponentHost.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			Elrevia.Vcl.TComponentHelper.Updated(this);
		}

		void IComponentHost.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(TComponent AComponent, [In] string CurName, [In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IComponentHost.ValidateRename(TComponent AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(TComponent AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IComponentHost.ValidateContainer(TComponent AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(TComponent AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IComponentHost.ValidateInsert(TComponent AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
		}

		void IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			Elrevia.Vcl.TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
		}

		public TComponent FindComponent([In] string AName)
		{
			return Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(TComponent AComponent)
		{
			Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(TComponent AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
		{
			return Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
		}

		public virtual TComponent GetParentComponent()
		{
			return Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath()
		{
			return Elrevia.Vcl.TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent()
		{
			return Elrevia.Vcl.TComponentHelper.HasParent(this);
		}

		public void InsertComponent(TComponent AComponent)
		{
			Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(TComponent AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(TComponent Value)
		{
			Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action)
		{
			return Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In] [IInterface] object I)
		{
			return Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
		{
			return Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(TComponent Instance, [In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(TComponent Instance, TComponent Parent)
		{
			Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Static class methods take the metaclass as Self in place of an instance.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TransactionMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TransactionMetaclass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TransactionMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(TransactionMetaclass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TransactionMetaclass Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TransactionMetaclass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TransactionMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Makes sure the DBAccess type initializer has run before this class is used.
		/// </summary>
		static TDATransaction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TransactionMetaclass : ClassReference
		{
			/// <summary>
			/// Singleton metaclass set up by the static constructor.
			/// </summary>
			public static TransactionMetaclass Instance2;
			public TransactionMetaclass()
			{
				FInstanceTypeHandle = typeof(TDATransaction).TypeHandle;
			}

			/// <summary>
			/// Creates the singleton, then forces TDATransaction's own static constructor to run.
			/// </summary>
			static TransactionMetaclass()
			{
				Instance2 = new TransactionMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TDATransaction).TypeHandle);
			}

			/// <summary>
			/// Always builds a plain TDATransaction with the given owner.
			/// </summary>
			public virtual object CreateTransaction(TComponent AOwner)
			{
				object result = new TDATransaction(AOwner);
				return result;
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
