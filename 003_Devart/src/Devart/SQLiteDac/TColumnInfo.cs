/*
 * Holds one table column's name, declared type, autoincrement flag and default value text.
 */
namespace Devart.SQLiteDac {
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto)]
public struct TColumnInfo {
  public string Name;
  public string DataType;
  public bool IsAutoincrement;
  public string Default;
}

}
