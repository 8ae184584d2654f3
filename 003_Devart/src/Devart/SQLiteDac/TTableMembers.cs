/*
 * Groups a table's column descriptions and index descriptions into two arrays.
 */
namespace Devart.SQLiteDac {
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto)]
public struct TTableMembers {
  public TColumnInfo[] Columns;
  public TIndexInfo[] Indexes;
}

}
