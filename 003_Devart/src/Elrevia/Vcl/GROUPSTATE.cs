/*
 * Four unsigned group-position values; grSTATEFIRSTLAST is 0x1 | 0x2 = 0x3, so it holds the bits
 * of first and last together.
 */
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    public enum GROUPSTATE : uint
    {
        grSTATEMIDDLE = 0x0,
        grSTATEFIRST = 0x1,
        grSTATELAST = 0x2,
        grSTATEFIRSTLAST = 0x3
    }
}
