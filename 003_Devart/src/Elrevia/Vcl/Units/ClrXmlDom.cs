/*
 * Wraps System.Xml nodes in the IDOMNode family by choosing a wrapper factory from each node's
 * XmlNodeType, and unwraps them again through XmlNodeRef. Loading the class runs its static
 * constructor. That constructor sets up the units it depends on, creates one
 * TCLRDOMImplementationFactory and registers it with XmlDom. It also schedules Finalization, which
 * unregisters and frees that same instance.
 */
using System;

namespace Elrevia.Vcl.Units
{
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl;
  using System.Runtime.CompilerServices;
  using System.Xml;

  // Type Declarations
  public sealed class ClrXmlDom
  {
    public const string SCLRXML = "CLRXML";
    /// <summary>
    /// Entry i holds the XmlNodeType whose numeric value is i + 1, from Element (1) at index 0
    /// through Notation (12) at index 11.
    /// </summary>
    public static readonly XmlNodeType[] NodeTypeMap = 
    {
      XmlNodeType.Element,
      XmlNodeType.Attribute, 
      XmlNodeType.Text,
      XmlNodeType.CDATA, 
      XmlNodeType.EntityReference,
      XmlNodeType.Entity, 
      XmlNodeType.ProcessingInstruction,
      XmlNodeType.Comment,
      XmlNodeType.Document, 
      XmlNodeType.DocumentType,
      XmlNodeType.DocumentFragment,
      XmlNodeType.Notation
    };
    /// <summary>
    /// Indexed directly by the numeric XmlNodeType, so the order must follow that enum. None (0)
    /// has no factory, Whitespace (13) and SignificantWhitespace (14) reuse the text factory,
    /// EndElement (15) uses the element one, EndEntity (16) the entity one and XmlDeclaration (17)
    /// the processing-instruction one.
    /// </summary>
    private static readonly TCLRDOMNode.TCLRDOMNodeFactory[] NodeFactories = 
    {
      null,
      TCLRDOMElement.TCLRDOMElementFactory.Instance,
      TCLRDOMAttr.TCLRDOMAttrFactory.Instance,
      TCLRDOMText.TCLRDOMTextFactory.Instance,
      TCLRDOMCDATASection.TCLRDOMCDATASectionFactory.Instance,
      TCLRDOMEntityReference.TCLRDOMEntityReferenceFactory.Instance,
      TCLRDOMEntity.TCLRDOMEntityFactory.Instance,
      TCLRDOMProcessingInstruction.TCLRDOMProcessingInstructionFactory.Instance,
      TCLRDOMComment.TCLRDOMCommentFactory.Instance,
      TCLRDOMDocument.TCLRDOMDocumentFactory.Instance,
      TCLRDOMDocumentType.TCLRDOMDocumentTypeFactory.Instance,
      TCLRDOMDocumentFragment.TCLRDOMDocumentFragmentFactory.Instance,
      TCLRDOMNotation.TCLRDOMNotationFactory.Instance,
      TCLRDOMText.TCLRDOMTextFactory.Instance,
      TCLRDOMText.TCLRDOMTextFactory.Instance,
      TCLRDOMElement.TCLRDOMElementFactory.Instance,
      TCLRDOMEntity.TCLRDOMEntityFactory.Instance,
      TCLRDOMProcessingInstruction.TCLRDOMProcessingInstructionFactory.Instance
    };
    public static TCLRDOMImplementationFactory CLRXML_DOM;

    internal static IDOMNode MakeNode(XmlNode Node)
    {
      // A null node gives null, and a factory result that is not a TCLRDOMNode also comes back as
      // null through the as cast.
      return Node != null?NodeFactories[(int) Node.NodeType].CreateInstance(Node) as TCLRDOMNode:null;
    }

    internal static IDOMNodeList MakeNodeList(XmlNodeList NodeList)
    {
      return new TCLRDOMNodeList(NodeList);
    }

    internal static IDOMNamedNodeMap MakeNamedNodeMap(XmlNamedNodeMap NamedNodeMap)
    {
      return new TCLRDOMNamedNodeMap(NamedNodeMap);
    }

    internal static XmlNode GetCLRNode(IDOMNode Node)
    {
      if (Node == null)
      {
        throw (new DOMException(Elrevia.Delphi.Units.System.LoadResource(typeof(XmlConst), "Elrevia.Vcl.XmlConst:SNodeExpected")));
      }
      // A node that is not an XmlNodeRef fails this cast with InvalidCastException.
      return ((XmlNodeRef)Node).GetXMLDOMNode();
    }

    public static void Finalization()
    {
      try
      {
        XmlDom.UnRegisterDOMVendor(ClrXmlDom.CLRXML_DOM);
        CLRXML_DOM.Free();
      }
      finally
      {
      }
    }

    public static void RegisterClrVendor()
    {
      CLRXML_DOM = new TCLRDOMImplementationFactory();
      XmlDom.RegisterDOMVendor(ClrXmlDom.CLRXML_DOM);
    }

    static ClrXmlDom()
    {
      // Forces the static state of each dependent unit, in this order, before the registration
      // below hands the factory to XmlDom.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlConst).TypeHandle);
      // Finalization runs later through this handler, so it undoes the registration made on the
      // next line.
      Elrevia.Delphi.Units.System.RegisterFinalization(new _FinalizeHandler(ClrXmlDom.Finalization));
      RegisterClrVendor();
    }
  }
}
