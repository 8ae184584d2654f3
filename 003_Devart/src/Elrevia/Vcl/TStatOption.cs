/*
 * Statistics options with a flag set where each flag is 1 << ordinal, so StatTables, ordinal 6, is
 * 64.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;
using System;

public enum TStatOption : byte
{
  DataPages, DbLog, HeaderPages, IndexPages, SystemRelations, RecordVersions, 
    StatTables
}
[Serializable]
[TSetElementType(typeof(TStatOption))]
[Flags]
public enum TStatOptions : byte
{
  DataPages = 1, DbLog = 2, HeaderPages = 4, IndexPages = 8, SystemRelations = 16, 
    RecordVersions = 32, StatTables = 64
}
}
