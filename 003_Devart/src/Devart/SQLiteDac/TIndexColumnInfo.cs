/*
 * One index column: its column index and whether it sorts descending.
 */
namespace Devart.SQLiteDac {
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto)]
public struct TIndexColumnInfo {
  public int ColumnIndex;
  public bool IsDesc;
}

}
