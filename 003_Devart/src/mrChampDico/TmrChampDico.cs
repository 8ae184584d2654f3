/*
 * Defines a dictionary field that extends the BI field with a table name and a source name and
 * persists both to XML. Charger and Sauver first delegate to the base class and then read or
 * append two extra child nodes, keyed by the cCleNomTable and cCleNomSource constants. A node
 * written by Sauver can therefore be reloaded by Charger with both names restored. Each
 * constructor overload forwards to the matching base constructor. The nested
 * DictionaryFieldFactory has one CreateInstance override per constructor, so code that creates
 * fields through a class reference gets TmrChampDico instead of the base type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrChamp;
using mrChampBI;
using mrComponent;
using mrConstante;

namespace mrChampDico
{
    [TUnitName("mrChampDico")]
    public partial class TmrChampDico : TmrChampBI
    {
        /// <summary>
        /// Name of the table this field refers to. It is saved and loaded together with FNomSource
        /// and is also exposed through the NomTable property.
        /// </summary>
        protected internal string FNomTable;
        protected internal string FNomSource;

        /// <summary>
        /// Only this owner-only overload sets a size of 50 and a mask taken from
        /// MasqueNatifParDefaut(). The other overloads leave these values to their base
        /// constructors.
        /// </summary>
        public TmrChampDico(Component aOwner) : base(aOwner)
        {
            Taille = 50;
            // The mask is assigned through Clone() rather than directly from the default.
            mrMasque = MasqueNatifParDefaut().Clone();
        }


        public override void Charger([In] IXMLNode aXMLNode)
        {
            // The base fields must be loaded first. The two names below are then looked up by name
            // among the node's children.
            base.Charger(aXMLNode);
            FNomTable = aXMLNode.ChildNodes[OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleNomTable)].Text;
            FNomSource = aXMLNode.ChildNodes[OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleNomSource)].Text;
        }


        public override IXMLNode Sauver(IXMLNode aXMLNode)
        {
            // The base class writes its content first, and the returned node is the one that
            // receives the two extra children. The names are stored as element text, so a null
            // name is written as whatever Text makes of it.
            IXMLNode result = base.Sauver(aXMLNode);
            // An index of -1 appends the child after the existing ones.
            IXMLNode iXMLNode = result.AddChild(mrConstante.Units.mrConstante.cCleNomTable, -1);
            iXMLNode.Text = FNomTable;
            iXMLNode = result.AddChild(mrConstante.Units.mrConstante.cCleNomSource, -1);
            iXMLNode.Text = FNomSource;
            return result;
        }

        [Browsable(true)]
        public string NomTable
        {
            get
            {
                string result = FNomTable;
                return result;
            }

            set
            {
                FNomTable = value;
            }
        }

        [Browsable(true)]
        public string NomSource
        {
            get
            {
                string result = FNomSource;
                return result;
            }

            set
            {
                FNomSource = value;
            }
        }

        /// <summary>
        /// The overloads from here on add no state of their own; they exist so that every base
        /// signature is available on this type and can be mirrored by the factory.
        /// </summary>
        public TmrChampDico(Component aOwner, TmrChampList aList) : base(aOwner, aList)
        {
        }


        /// <summary>
        /// The group parent defaults to null when omitted.
        /// </summary>
        public TmrChampDico(Component aOwner, TmrChampList aList, TmrChamp aChampSource, [DefaultParameterValue(null)] TmrChampBI aGroupeParent) : base(aOwner, aList, aChampSource, aGroupeParent)
        {
        }


        public TmrChampDico(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI) : base(aOwner, aList, aChampBI)
        {
        }


        public TmrChampDico(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType) : base(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType)
        {
        }


        public TmrChampDico(Component aOwner, TmrChampList aList, string aNom, [DefaultParameterValue(null)] TmrChampBI aGroupeParent) : base(aOwner, aList, aNom, aGroupeParent)
        {
        }


        public TmrChampDico(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille) : base(aOwner, aList, aNom, aTypeChamp, aTaille)
        {
        }


        public TmrChampDico(Component aOwner, TmrList aList) : base(aOwner, aList)
        {
        }


        public TmrChampDico(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
        {
        }


        public TmrChampDico(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }


        /// <summary>
        /// The parameterless constructor leaves FNomTable and FNomSource null until Charger or the
        /// properties set them.
        /// </summary>
        public TmrChampDico()
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DictionaryFieldFactory : TmrChampBI.ChampBIFactoryBase
        {
            /// <summary>
            /// Set once by the static constructor and shared by every user of this factory.
            /// </summary>
            public static DictionaryFieldFactory dictionaryFieldFactory;
            public DictionaryFieldFactory()
            {
                // Records TmrChampDico as the type this factory produces and links it to the BI
                // field factory as its parent class.
                FInstanceTypeHandle = typeof(TmrChampDico).TypeHandle;
                FClassParent = TmrChampBI.ChampBIFactoryBase.champBIFactoryBase;
            }

            static DictionaryFieldFactory()
            {
                dictionaryFieldFactory = new TmrChampDico.DictionaryFieldFactory();
            }

            /// <summary>
            /// Each override below matches one constructor overload one-to-one, so the arguments a
            /// caller passes decide which constructor runs.
            /// </summary>
            public override object CreateInstance(Component aOwner)
            {
                object result = new TmrChampDico(aOwner);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrChampList aList)
            {
                object result = new TmrChampDico(aOwner, aList);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrChampList aList, TmrChamp aChampSource, [DefaultParameterValue(null)] TmrChampBI aGroupeParent)
            {
                object result = new TmrChampDico(aOwner, aList, aChampSource, aGroupeParent);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI)
            {
                object result = new TmrChampDico(aOwner, aList, aChampBI);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType)
            {
                object result = new TmrChampDico(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrChampList aList, string aNom, [DefaultParameterValue(null)] TmrChampBI aGroupeParent)
            {
                object result = new TmrChampDico(aOwner, aList, aNom, aGroupeParent);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille)
            {
                object result = new TmrChampDico(aOwner, aList, aNom, aTypeChamp, aTaille);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList)
            {
                object result = new TmrChampDico(aOwner, aList);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
            {
                object result = new TmrChampDico(aOwner, aList, aNom);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object result = new TmrChampDico(aOwner, aList, aNom, aTraductionListCommaText);
                return result;
            }

            /// <summary>
            /// Creates an instance with no owner or list, leaving the names unset.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TmrChampDico();
                return result;
            }
        }
    }
}
