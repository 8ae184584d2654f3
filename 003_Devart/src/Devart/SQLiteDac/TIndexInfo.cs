/*
 * One index: its index type plus an array of column entries.
 */
namespace Devart.SQLiteDac {
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto)]
public struct TIndexInfo {
  public TIndexType IndexType;
  public TIndexColumnInfo[] ColumnInfo;
}

}
