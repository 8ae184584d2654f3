/*
 * Declares SQL token kinds and table scopes; TTableScopes turns TTableScope ordinals 0 to 3 into
 * bits, so tsView is 1 << 3 = 8.
 */
namespace Elrevia.Vcl {
using System;
using Elrevia.Delphi;

public enum TSQLToken : byte
{
  stUnknown, stTableName, stFieldName, stAscending, stDescending, stSelect, 
    stFrom, stWhere, stGroupBy, stHaving, stUnion, stPlan, stOrderBy, 
    stForUpdate, stEnd, stPredicate, stValue, stIsNull, stIsNotNull, stLike, stAnd, 
    stOr, stNumber, stAllFields, stComment, stDistinct
}
public enum TTableScope : byte
{
  tsSynonym, tsSysTable, tsTable, tsView
}
[Serializable]
[TSetElementType(typeof(TTableScope))]
[Flags]
public enum TTableScopes : byte
{
  tsSynonym = 1, tsSysTable = 2, tsTable = 4, tsView = 8
}
}
