/*
 * Collects the fixed values of one unit: a zero default timeout, two backslash-separated key
 * paths, and a long run of string constants whose values are resource keys, not message text. Each
 * key is a dotted unit prefix, a colon and the constant's own name, and each carries
 * TResourceKeyStringAttribute. All members are const, so nothing is computed at run time. The
 * static constructor only settles initialization order and then calls an empty hook.
 */
namespace Devart.MyDac.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    
    
    /// <summary>
    /// Sealed, with only const members and static methods, so an instance would carry no state;
    /// code reads the values through the type name, as in MyConstsUni.SNoResultSet.
    /// </summary>
    public sealed class MyConstsUni {
        
        /// <summary>
        /// Typed as byte, so any replacement value must lie between 0 and 255. Being const, the
        /// value is copied into each compiled caller, and changing it means recompiling those
        /// callers too.
        /// </summary>
        public const byte DefaultCommandTimeout = 0;
        
        /// <summary>
        /// Each backslash is escaped, so the run-time text has single backslashes between segments.
        /// The value itself begins with a separator, which matters to any code that appends it to a
        /// root path.
        /// </summary>
        public const string KeyPath = "\\SOFTWARE\\Devart\\MyDAC\\Editors";
        
        /// <summary>
        /// Shares its first two segments with KeyPath, but it has three segments instead of four
        /// and a different third one, so neither path lies under the other.
        /// </summary>
        public const string FontKeyPath = "\\SOFTWARE\\Devart\\SQLDesigner";
        
        /// <summary>
        /// The value is the lookup key, not the message: here it is the unit prefix, a colon and
        /// SFieldNameNotDefined. The prefix ends in MyConstsUni and leaves out the Units segment of
        /// this class's namespace, so a key written by hand from the namespace would not match.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SFieldNameNotDefined = "Devart.MyDac.MyConstsUni:SFieldNameNotDefined";
        
        /// <summary>
        /// The key keeps the constant's lowercase leading s, so key text and name agree character
        /// for character. Renaming the constant without editing the string, or the reverse, breaks
        /// that match.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sMultipleFieldsFound = "Devart.MyDac.MyConstsUni:sMultipleFieldsFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SKeyFieldNotFound = "Devart.MyDac.MyConstsUni:SKeyFieldNotFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBadStatementType = "Devart.MyDac.MyConstsUni:SBadStatementType";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBadSQLObjectName = "Devart.MyDac.MyConstsUni:SBadSQLObjectName";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SNoResultSet = "Devart.MyDac.MyConstsUni:SNoResultSet";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SDataDirNotFound = "Devart.MyDac.MyConstsUni:SDataDirNotFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBaseDirNotFound = "Devart.MyDac.MyConstsUni:SBaseDirNotFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SErrMsgNotFound = "Devart.MyDac.MyConstsUni:SErrMsgNotFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SEServInitErr = "Devart.MyDac.MyConstsUni:SEServInitErr";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SConnectionOpen = "Devart.MyDac.MyConstsUni:SConnectionOpen";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SEmptyTableNames = "Devart.MyDac.MyConstsUni:SEmptyTableNames";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SAreYouSureRestore = "Devart.MyDac.MyConstsUni:SAreYouSureRestore";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SAreYouSureKill = "Devart.MyDac.MyConstsUni:SAreYouSureKill";
        
        /// <summary>
        /// Every key in this class is distinct because each repeats a distinct constant name after
        /// the same prefix, as these two do.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SOpenNextPreparedSQL = "Devart.MyDac.MyConstsUni:SOpenNextPreparedSQL";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SOpenNextVsFetchAll = "Devart.MyDac.MyConstsUni:SOpenNextVsFetchAll";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string STimestampFieldRequired = "Devart.MyDac.MyConstsUni:STimestampFieldRequired";
        
        /// <summary>
        /// This key and the next differ only in their final letter, C or S, so any lookup has to
        /// use the full key text, not a shortened form.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SPrepareNotSupportedC = "Devart.MyDac.MyConstsUni:SPrepareNotSupportedC";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SPrepareNotSupportedS = "Devart.MyDac.MyConstsUni:SPrepareNotSupportedS";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SLockTableVsFetchAll = "Devart.MyDac.MyConstsUni:SLockTableVsFetchAll";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SNoRecordToLock = "Devart.MyDac.MyConstsUni:SNoRecordToLock";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SLockVsFetchAll = "Devart.MyDac.MyConstsUni:SLockVsFetchAll";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SLockWOSelect = "Devart.MyDac.MyConstsUni:SLockWOSelect";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SMustBeInTransaction = "Devart.MyDac.MyConstsUni:SMustBeInTransaction";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SDateEncodeError = "Devart.MyDac.MyConstsUni:SDateEncodeError";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SMyBuilderNA = "Devart.MyDac.MyConstsUni:SMyBuilderNA";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SParamNameUnknown = "Devart.MyDac.MyConstsUni:SParamNameUnknown";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBadParamValue = "Devart.MyDac.MyConstsUni:SBadParamValue";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SParamNameMissing = "Devart.MyDac.MyConstsUni:SParamNameMissing";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SParamValueMissing = "Devart.MyDac.MyConstsUni:SParamValueMissing";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidChar = "Devart.MyDac.MyConstsUni:SInvalidChar";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidClientVersion = "Devart.MyDac.MyConstsUni:SInvalidClientVersion";
        
        /// <summary>
        /// Each compressed-blob key that follows is a separate key of the same form. Adding another
        /// means adding a new const that repeats its own name after the colon and carries the same
        /// attribute.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidComprBlobSize = "Devart.MyDac.MyConstsUni:SInvalidComprBlobSize";

        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidUnComprBlobSize = "Devart.MyDac.MyConstsUni:SInvalidUnComprBlobSize";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidComprBlobHeader = "Devart.MyDac.MyConstsUni:SInvalidComprBlobHeader";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SInvalidComprBlobData = "Devart.MyDac.MyConstsUni:SInvalidComprBlobData";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string STableMsgEvent = "Devart.MyDac.MyConstsUni:STableMsgEvent";
        
        /// <summary>
        /// Like sMultipleFieldsFound, this key and the next keep a lowercase leading s in both the
        /// name and the key text.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sMultipleVariablesFound = "Devart.MyDac.MyConstsUni:sMultipleVariablesFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sNoVariablesFound = "Devart.MyDac.MyConstsUni:sNoVariablesFound";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SWrongTblCount = "Devart.MyDac.MyConstsUni:SWrongTblCount";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SCannotIntercept = "Devart.MyDac.MyConstsUni:SCannotIntercept";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string STwoEmbServer = "Devart.MyDac.MyConstsUni:STwoEmbServer";
        
        /// <summary>
        /// The SBH constants from here to the end form the last group and use the same prefix,
        /// colon and name layout as the rest.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBHCaption = "Devart.MyDac.MyConstsUni:SBHCaption";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBHDatabase = "Devart.MyDac.MyConstsUni:SBHDatabase";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBHUsers = "Devart.MyDac.MyConstsUni:SBHUsers";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBHStoredProcStruct = "Devart.MyDac.MyConstsUni:SBHStoredProcStruct";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBHTableStruct = "Devart.MyDac.MyConstsUni:SBHTableStruct";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBHTableData = "Devart.MyDac.MyConstsUni:SBHTableData";
        
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SBHTriggerStruct = "Devart.MyDac.MyConstsUni:SBHTriggerStruct";
        
        /// <summary>
        /// Forces the Elrevia.Delphi.Units.System class constructor to run first. That keeps
        /// Delphi's unit order: the runtime unit is ready before this one initializes.
        /// InitializeConstants runs only after that.
        /// </summary>
        static MyConstsUni() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            MyConstsUni.InitializeConstants();
        }
        
        /// <summary>
        /// Empty. Const values need no run-time setup because the compiler embeds them at each use,
        /// so running this hook from the static constructor has no effect on them.
        /// </summary>
        public static void InitializeConstants() {
        }
    }
}
