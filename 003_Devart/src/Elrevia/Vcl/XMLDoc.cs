/*
 * Declares XML document option flags, document sources, encoding types and prolog items.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;
using System;

/// <summary>
/// Six options use bits 0 to 5, so doAutoSave, ordinal 5 in TXMLDocOption, is 1 &lt;&lt; 5 = 32.
/// </summary>
[Serializable]
[Flags]
[TSetElementType(typeof(TXMLDocOption))]
public enum TXMLDocOptions : byte
{
  doNodeAutoCreate = 1, doNodeAutoIndent = 2, doAttrNull = 4, doAutoPrefix = 8, 
    doNamespaceDecl = 16, doAutoSave = 32
}
public enum TXMLDocumentSource : byte
{
  xdsNone, xdsXMLProperty, xdsXMLData, xdsFile, xdsStream
}
public enum TXMLEncodingType : byte
{
  xetUnknown, xetUCS_4BE, xetUCS_4LE, xetUCS_4Order2134, xetUCS_4Order3412, 
    xetUTF_16BE, xetUTF_16LE, xetUTF_8, xetUCS_4Like, xetUTF_16BELike, 
    xetUTF_16LELike, xetUTF_8Like, xetEBCDICLike
}
public enum TXMLPrologItem : byte
{
  xpVersion, xpEncoding, xpStandalone
}
}
