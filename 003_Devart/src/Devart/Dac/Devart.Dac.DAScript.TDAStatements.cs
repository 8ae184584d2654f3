/*
 * A typed collection of script statements, tied to the script passed at construction.
 * CreateStatement adds an item through the base collection's Add and copies the given position
 * data into it. The indexer reads items back through GetItem. The static constructors make sure
 * the DAScript unit's class constructor has run, and the nested factory builds instances from an
 * item factory plus a script.
 */
using System;
using Elrevia.Vcl;

namespace Devart.Dac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DAScript")]
	public partial class TDAStatements : Elrevia.Vcl.TCollection
	{
		protected internal TDAScript FScript;
		protected internal TDAStatement GetItem(int Index)
		{
			// The `as` cast gives null, not an exception, when the stored item is not a
			// TDAStatement.
			TDAStatement result = base[Index] as TDAStatement;
			return result;
		}
		
		protected internal TDAStatement CreateStatement(int StatementType, bool Omit, int StartPos, int EndPos, int StartLine, int EndLine, int StartOffset, int EndOffset)
		{
			// A direct cast, so this throws InvalidCastException if the item class does not
			// produce TDAStatement items.
			TDAStatement result = (TDAStatement)Add();
			// The values are stored as given, with no check that a start comes before its end.
			result.FOmit = Omit;
			result.FStartLine = StartLine;
			result.FEndLine = EndLine;
			result.FStartPos = StartPos;
			result.FEndPos = EndPos;
			result.FStartOffset = StartOffset;
			result.FEndOffset = EndOffset;
			result.FStatementType = StatementType;
			return result;
		}

		static TDAStatements()
		{
// Runs the DAScript unit's class constructor before this type is first used.
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class CollectionFactory : Elrevia.Vcl.TCollection.TCollectionFactory
		{
			public static CollectionFactory Instance;
			public CollectionFactory()
			{
				this.FInstanceTypeHandle = typeof(TDAStatements).TypeHandle;
				this.FClassParent = Elrevia.Vcl.TCollection.TCollectionFactory.Instance;
			}


			static CollectionFactory()
			{
// Instance is set before TDAStatements' own class constructor is forced to run.
Instance = new TDAStatements.CollectionFactory();
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAStatements).TypeHandle);
}

			public virtual object CreateInstance([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.TCollectionItem.TCollectionItemFactory))] Elrevia.Vcl.TCollectionItem.TCollectionItemFactory ItemClass, TDAScript Script)
			{
				object result = new TDAStatements(ItemClass, Script);
				return result;
			}
		}

		public TDAStatements([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.TCollectionItem.TCollectionItemFactory))] Elrevia.Vcl.TCollectionItem.TCollectionItemFactory ItemClass, TDAScript Script) : base(ItemClass)
		{
			// Script is stored without a null check.
			FScript = Script;
		}

		[System.Runtime.CompilerServices.IndexerNameAttribute("Items")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TDAStatement this[int Index]
		{
			get
			{
				TDAStatement result = GetItem(Index);
				return result;
			}
		}
	}
}
