using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.SQLiteDac;
namespace Devart.SQLiteDac
{
	/// <summary>
	/// Allows you to control transactions for the SQLite protocol
	/// </summary>
	[TUnitName("Devart.SQLiteDac.LiteClassesUni")]
	public partial class TSQLiteTransaction : Devart.Dac.TCRTransaction
	{ 
		public TSQLiteTransaction()
		{
		}
		/// <summary>
		/// The StartTransaction method initiates a transaction for the connection specified through the Connection property
		/// </summary>
		public override void StartTransaction()
		{
			// Every method here works only on the first connection; any others in FConnections are
			// not touched.
			if (this.FConnections.Count == 0)
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNoConnectionsInTransaction"));
			Devart.SQLiteDac.TSQLiteConnection FirstConnection = this.FConnections[0] as Devart.SQLiteDac.TSQLiteConnection;
			if (! FirstConnection.GetConnected())
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionInTransactionNotActive"));
			string Sql = "BEGIN ";
			// Read committed, read uncommitted and repeatable read give "BEGIN DEFERRED". Isolated
			// and snapshot give "BEGIN IMMEDIATE". Any other level throws before any SQL runs.
			switch (this.FIsolationLevel)
			{
				case Devart.Dac.TCRIsolationLevel.ilReadCommitted:
				case Devart.Dac.TCRIsolationLevel.ilReadUnCommitted:
				case Devart.Dac.TCRIsolationLevel.ilRepeatableRead:
				Sql = Sql + "DEFERRED";
				break;
				case Devart.Dac.TCRIsolationLevel.ilIsolated:
				case Devart.Dac.TCRIsolationLevel.ilSnapshot:
				Sql = Sql + "IMMEDIATE";
				break;
				default:
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnsupportedIsolationLevel"));
			}
			FirstConnection.ExecCommand(Sql);
			// Set only after BEGIN succeeds, so a failed BEGIN leaves the transaction inactive.
			this.FActive = true;
			this.FNativeTransaction = true;
		}
		/// <summary>
		/// The Commit method terminates an active transaction and saves all changes made within this transaction 
		/// for the connection specified through the Connection property
		/// </summary>
		public override void Commit()
		{
			this.CheckActive();
			Devart.SQLiteDac.TSQLiteConnection FirstConnection = this.FConnections[0] as Devart.SQLiteDac.TSQLiteConnection;
			// COMMIT is sent only for a transaction this class began. FActive is cleared after the
			// command, so a failing COMMIT leaves the transaction active.
			if (this.FNativeTransaction)
				FirstConnection.ExecCommand("COMMIT");
			this.FActive = false;
		}
		/// <summary>
		/// The Rollback method terminates an active transaction and discards changes made within this transaction 
		/// for the connection specified through the Connection property
		/// </summary>
		public override void Rollback()
		{
			this.CheckActive();
			Devart.SQLiteDac.TSQLiteConnection FirstConnection = this.FConnections[0] as Devart.SQLiteDac.TSQLiteConnection;
			if (this.FNativeTransaction)
				FirstConnection.ExecCommand("ROLLBACK");
			this.FActive = false;
		}
		/// <summary>
		/// Sets a transaction savepoint named Name
		/// </summary>
		public override void Savepoint(string Name)
		{
			// Savepoints require an active transaction.
			this.CheckActive();
			Devart.SQLiteDac.TSQLiteConnection FirstConnection = this.FConnections[0] as Devart.SQLiteDac.TSQLiteConnection;
			FirstConnection.ExecCommand("SAVEPOINT " + QuoteSavepointName(Name));
		}
		/// <summary>
		/// Releases the transaction savepoint named Name
		/// </summary>
		public override void ReleaseSavepoint(string Name)
		{
			this.CheckActive();
			Devart.SQLiteDac.TSQLiteConnection FirstConnection = this.FConnections[0] as Devart.SQLiteDac.TSQLiteConnection;
			FirstConnection.ExecCommand("RELEASE SAVEPOINT " + QuoteSavepointName(Name));
		}
		/// <summary>
		/// Rolls back transaction changes to the transaction savepoint named Name
		/// </summary>
		public override void RollbackToSavepoint(string Name)
		{
			this.CheckActive();
			Devart.SQLiteDac.TSQLiteConnection FirstConnection = this.FConnections[0] as Devart.SQLiteDac.TSQLiteConnection;
			FirstConnection.ExecCommand("ROLLBACK TO SAVEPOINT " + QuoteSavepointName(Name));
		}
		private static string QuoteSavepointName(string Name)
		{
			// Null or empty names are returned unchanged without quotes.
			if (string.IsNullOrEmpty(Name))
				return Name;
			// Wraps the name in double quotes and doubles any embedded quote, so a"b becomes
			// "a""b".
			return "\"" + Name.Replace("\"", "\"\"") + "\"";
		}
		static TSQLiteTransaction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteClassesUni).TypeHandle);
		}
	}
}
