/*
 * Adapts a UniDAC TUniQuery to the mrConnection query abstraction: each TmrUniDACQuery creates one
 * inner query in its constructors, routes SQL text, dataset access and execution to it, and frees
 * it before the base teardown. A nested factory, built once in its static constructor, creates
 * these queries with or without an owner.
 */
namespace mrUniDACConnection
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	using Elrevia.Delphi;
	
	
	[TUnitName("mrUniDACConnection")]
	public class TmrUniDACQuery : mrConnection.TmrQuery
	{
		private Devart.UniDac.TUniQuery FUniDACQuery;

		public TmrUniDACQuery(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			FUniDACQuery = new Devart.UniDac.TUniQuery(this);
		}

		public TmrUniDACQuery()
		{
			FUniDACQuery = new Devart.UniDac.TUniQuery(this);
		}

		static TmrUniDACQuery()
		{
			// Runs the static constructor of the mrUniDACConnection unit class before this type is
			// first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrUniDACConnection.Units.mrUniDACConnection).TypeHandle);
		}
		
		public override void Liberer()
		{
			FUniDACQuery.Free();
			base.Liberer();
		}
		
		public override void SetSQL(string aTexte)
		{
			// SQL text goes through TraiterTexteSQL before reaching the inner query.
			FUniDACQuery.SQL.Text = TraiterTexteSQL(aTexte);
		}

		public override Elrevia.Vcl.TDataSet DataSet()
		{
			// Returns the inner query itself, so callers work on the same object that Executer
			// runs.
			return FUniDACQuery;
		}
		
		public override void Executer()
		{
			FUniDACQuery.ExecSQL();
		}

		[Browsable(true)]
		public Devart.UniDac.TUniQuery UniDACQuery
		{
			get 
			{
				return FUniDACQuery; 
			}
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TmrUniDACQueryFactory : mrConnection.TmrQuery.QueryFactory
		{
			public static TmrUniDACQueryFactory instance;

			public TmrUniDACQueryFactory()
			{
				FInstanceTypeHandle = typeof(TmrUniDACQuery).TypeHandle;
				// Records the base factory's instance as this factory's parent.
				FClassParent = mrConnection.TmrQuery.QueryFactory.Instance;
			}
			
			static TmrUniDACQueryFactory()
			{
				instance = new TmrUniDACQuery.TmrUniDACQueryFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrUniDACQuery).TypeHandle);
			}
			
			public override object Create(System.ComponentModel.Component aOwner)
			{
				return new TmrUniDACQuery(aOwner);
			}
			
			public override object Create()
			{
				return new TmrUniDACQuery();
			}
		}
	}
}
