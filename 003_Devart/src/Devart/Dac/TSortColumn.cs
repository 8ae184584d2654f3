/*
 * Small record types used by the in-memory dataset unit: index columns, cached-update entries,
 * filter-expression nodes, a filter lexer and a shared variant holder. Each class has a nested
 * factory. Its static constructor creates one singleton Instance, and its CreateInstance builds a
 * new object on each call. The factories of subclasses set FClassParent to their parent's factory,
 * so the factories follow the same hierarchy as the classes. TBoolParser forces the MemData unit's
 * class constructor to run, so the lexeme tables it reads in InitParser are set before first use.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac
{
    /// <summary>One column of a TMemData index: the field, its direction and how it compares.</summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TSortColumn
    {
        public TFieldDesc FieldDesc;
        public bool DescendingOrder;
        public TSortType SortType;

        /// <summary>
        /// Frees through TObjectHelper.Free; TSortColumns.Clear calls this for each non-null entry
        /// it holds.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class SortColumnFactory : ClassReference
        {
            /// <summary>
            /// Set once by the static constructor, so every caller of the factory shares this one
            /// object.
            /// </summary>
            public static SortColumnFactory Instance;
            public SortColumnFactory()
            {
                FInstanceTypeHandle = typeof(TSortColumn).TypeHandle;
            }
            static SortColumnFactory()
            {
                Instance = new SortColumnFactory();
            }
            /// <summary>
            /// Each call returns a new, empty column whose fields the caller must fill in.
            /// </summary>
            public virtual object CreateInstance() { return new TSortColumn(); }
        }
    }

    /// <summary>The index columns of a TMemData; the list owns its columns.</summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TSortColumns : TDAList
    {
        /// <summary>
        /// Each entry is freed before base.Clear drops the slots, because clearing first would lose
        /// the only references. With Count 0 the loop does not run.
        /// </summary>
        public override void Clear()
        {
            for (int I = 0; I <= Count - 1; I++)
                if (this[I] != null)
                    this[I].Free();
            base.Clear();
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public TSortColumn this[int Index]
        {
            // The as-cast yields null for an item that is not a TSortColumn, and Clear skips null
            // items.
            get { return (base[Index] as TSortColumn); }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class SortColumnsFactory : TDAList.ListFactory
        {
            /// <summary>
            /// new hides the inherited Instance, so SortColumnsFactory.Instance returns this
            /// factory rather than the TDAList one.
            /// </summary>
            public static new SortColumnsFactory Instance;
            public SortColumnsFactory()
            {
                FInstanceTypeHandle = typeof(TSortColumns).TypeHandle;
                // Links to the list factory so that the class-parent chain mirrors TSortColumns
                // deriving from TDAList.
                FClassParent = TDAList.ListFactory.Instance;
            }
            static SortColumnsFactory()
            {
                Instance = new SortColumnsFactory();
            }
            public override object CreateInstance() { return new TSortColumns(); }
        }
    }

    /// <summary>
    /// An entry of the cached-updates list of a TMemData: the changed item, and the next entry.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TCacheItem
    {
        public PItemHeader Item;
        public TCacheItem Next;

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class CacheItemFactory : ClassReference
        {
            public static CacheItemFactory Instance;
            public CacheItemFactory()
            {
                FInstanceTypeHandle = typeof(TCacheItem).TypeHandle;
            }
            static CacheItemFactory()
            {
                Instance = new CacheItemFactory();
            }
            public virtual object CreateInstance() { return new TCacheItem(); }
        }
    }

    /// <summary>
    /// A node of a parsed filter expression. Operators use LeftOperand and RightOperand; ntField
    /// nodes carry FieldDesc, ntValue nodes carry Value. NextAlloc chains every node allocated
    /// for one expression.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TExpressionNode
    {
        public TExpressionNode NextAlloc;
        public TExpressionType NodeType;
        public TExpressionNode LeftOperand;
        public TExpressionNode RightOperand;
        public TExpressionNode NextOperand;
        public TFieldDesc FieldDesc;
        public object Value;

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ExpressionNodeFactory : ClassReference
        {
            public static ExpressionNodeFactory Instance;
            public ExpressionNodeFactory()
            {
                FInstanceTypeHandle = typeof(TExpressionNode).TypeHandle;
            }
            static ExpressionNodeFactory()
            {
                Instance = new ExpressionNodeFactory();
            }
            public virtual object CreateInstance() { return new TExpressionNode(); }
        }
    }

    /// <summary>
    /// Lexer for filter texts and index field lists: the symbols and keywords of
    /// MemData.BoolSymbolLexems and MemData.BoolKeywordLexems.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TBoolParser : TParser
    {
        public TBoolParser(string Text) : base(Text)
        {
        }

        protected internal override void InitParser()
        {
            base.InitParser();
            // The tables are read from the MemData unit at each init, which is why the static
            // constructor below runs that unit's class constructor first.
            FSymbolLexems = Devart.Dac.Units.MemData.BoolSymbolLexems;
            FKeywordLexems = Devart.Dac.Units.MemData.BoolKeywordLexems;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        static TBoolParser()
        {
            // Ensures MemData's static lexeme fields are initialised before any TBoolParser is
            // constructed.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class BoolParserFactory : ClassReference
        {
            public static BoolParserFactory Instance;
            public BoolParserFactory()
            {
                FInstanceTypeHandle = typeof(TBoolParser).TypeHandle;
            }
            static BoolParserFactory()
            {
                Instance = new BoolParserFactory();
            }
            /// <summary>
            /// Takes the text because the parser needs its input at construction; the other
            /// factories here take no arguments.
            /// </summary>
            public virtual object CreateInstance(string Text) { return new TBoolParser(Text); }
        }
    }

    /// <summary>A shared holder of a variant field value; records keep it by GC handle.</summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TVariantObject : TSharedObject
    {
        protected internal object FValue;

        [Browsable(false)]
        public object Value
        {
            get { return FValue; }
            set { FValue = value; }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class VariantObjectFactory : TSharedObject.SharedObjectFactory
        {
            public static new VariantObjectFactory Instance;
            public VariantObjectFactory()
            {
                FInstanceTypeHandle = typeof(TVariantObject).TypeHandle;
                // Chains to the shared-object factory, matching TVariantObject's base class.
                FClassParent = TSharedObject.SharedObjectFactory.Instance;
            }
            static VariantObjectFactory()
            {
                Instance = new VariantObjectFactory();
            }
            public override object CreateInstance() { return new TVariantObject(); }
        }
    }
}
