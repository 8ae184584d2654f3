/*
 * Holds ordinal enums for security, schema, shutdown, transaction, restore, validation and
 * schema-type choices, plus [Flags] set enums for the security, restore and validate options. Each
 * set is tied to its element enum through TSetElementType, and every flag equals 1 shifted left by
 * the element's ordinal. Element and set must therefore keep the same member order.
 */
namespace Elrevia.Vcl {
using System;
using Elrevia.Delphi;

public enum TSecurityModifyParam : byte
{
  ModifyFirstName, ModifyMiddleName, ModifyLastName, ModifyUserId, ModifyGroupId, 
    ModifyPassword, ModifySystemUserName, ModifyGroupName, ModifyDefaultRole, 
    ModifyDescription, ModifyActiveUser
}
/// <summary>
/// Eleven elements need bits 0 to 10, which is why the set uses ushort; for example,
/// ModifyActiveUser has ordinal 10 and flag 1 &lt;&lt; 10 = 1024.
/// </summary>
[Serializable]
[Flags]
[TSetElementType(typeof(TSecurityModifyParam))]
public enum TSecurityModifyParams : ushort
{
  ModifyFirstName = 1, ModifyMiddleName = 2, ModifyLastName = 4, ModifyUserId = 8, 
    ModifyGroupId = 16, ModifyPassword = 32, ModifySystemUserName = 64, 
    ModifyGroupName = 128, ModifyDefaultRole = 256, ModifyDescription = 512, 
    ModifyActiveUser = 1024
}
public enum TSecurityAction : byte
{
  ActionAddUser, ActionDeleteUser, ActionModifyUser, ActionDisplayUser
}
/// <summary>
/// Members take implicit values from 0 in declaration order, so inserting a member renumbers every
/// member after it.
/// </summary>
public enum TSchemaInfo : byte
{
  siAsserts, siCatalogs, siCharacterSets, siCollations, siColumns, 
    siCheckConstraints, siConstraintColumnUsage, siConstraintTableUsage, 
    siKeyColumnUsage, siReferentialConstraints, siTableConstraints, 
    siColumnsDomainUsage, siIndexes, siColumnPrivileges, siTablePrivileges, 
    siUsagePrivileges, siProcedures, siSchemata, siSQLLanguages, siStatistics, 
    siTables, siTranslations, siProviderTypes, siViews, siViewColumnUsage, 
    siViewTableUsage, siProcedureParameters, siForeignKeys, siPrimaryKeys, 
    siProcedureColumns, siDBInfoKeywords, siDBInfoLiterals, siCubes, siDimensions, 
    siHierarchies, siLevels, siMeasures, siProperties, siMembers, siProviderSpecific
}
public enum TShutdownMode : byte
{
  Forced, DenyTransaction, DenyAttachment
}
public enum TTransactionAction : byte
{
  CommitAction, RollbackAction
}
public enum TTransactionGlobalAction : byte
{
  CommitGlobal, RollbackGlobal, RecoverTwoPhaseGlobal, NoGlobalAction
}
public enum TRestoreOption : byte
{
  DeactivateIndexes, NoShadow, NoValidityCheck, OneRelationAtATime, Replace, 
    CreateNewDB, UseAllSpace, ValidationCheck
}
/// <summary>
/// The eight restore options fill a byte exactly: ValidationCheck has ordinal 7 and flag 1 &lt;&lt;
/// 7 = 128, so a ninth option would need a wider underlying type.
/// </summary>
[Serializable]
[TSetElementType(typeof(TRestoreOption))]
[Flags]
public enum TRestoreOptions : byte
{
  DeactivateIndexes = 1, NoShadow = 2, NoValidityCheck = 4, OneRelationAtATime = 
    8, Replace = 16, CreateNewDB = 32, UseAllSpace = 64, ValidationCheck = 128
}
public enum TValidateOption : byte
{
  LimboTransactions, CheckDB, IgnoreChecksum, KillShadows, MendDB, SweepDB, 
    ValidateDB, ValidateFull
}
/// <summary>
/// Uses the same byte layout as TRestoreOptions, with ValidateFull at ordinal 7 taking the top bit,
/// 128.
/// </summary>
[Serializable]
[Flags]
[TSetElementType(typeof(TValidateOption))]
public enum TValidateOptions : byte
{
  LimboTransactions = 1, CheckDB = 2, IgnoreChecksum = 4, KillShadows = 8, MendDB 
    = 16, SweepDB = 32, ValidateDB = 64, ValidateFull = 128
}
public enum TTransactionAdvise : byte
{
  CommitAdvise, RollbackAdvise, UnknownAdvise
}
public enum TSchemaType : byte
{
  stNoSchema, stTables, stSysTables, stProcedures, stColumns, stProcedureParams, 
    stIndexes, stPackages, stUserNames
}
public enum TTransactionState : byte
{
  LimboState, CommitState, RollbackState, UnknownState
}
}
