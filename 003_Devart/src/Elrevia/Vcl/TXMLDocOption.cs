/*
 * XML document options with ordinals 0 to 5, mirrored as bits by TXMLDocOptions.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl {

	public enum TXMLDocOption : byte {
		doNodeAutoCreate,
    doNodeAutoIndent,
    doAttrNull,
    doAutoPrefix,
    doNamespaceDecl,
    doAutoSave,
	}
}
