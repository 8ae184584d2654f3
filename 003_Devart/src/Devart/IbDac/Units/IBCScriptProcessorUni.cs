/*
 * Declares statement-kind codes for script processing, ST_DML through ST_BATCH_EXECUTE, numbered
 * consecutively from 100 to 116, plus the property code prAutoDDL. The static constructor runs the
 * listed types' initializers in order, which includes IBCParserUni's keyword setup, and then calls
 * InitScriptProcessor.
 */
namespace Devart.IbDac.Units
{
   using Elrevia.Vcl;
   using Devart.Dac.Units;

   public sealed class IBCScriptProcessorUni
   {
      /// <summary>
      /// The statement kinds run without gaps from 100 to 116, so the next free value after
      /// ST_BATCH_EXECUTE is 117.
      /// </summary>
      public const byte ST_DML = 100;
      public const byte ST_DDL = 101;
      public const byte ST_START_SAVEPOINT = 102;
      public const byte ST_RELEASE_SAVEPOINT = 103;
      public const byte ST_ROLLBACK_SAVEPOINT = 104;
      public const byte ST_START_TRANSACTION = 105;
      public const byte ST_COMMIT_TRANSACTION = 106;
      public const byte ST_COMMIT_RET_TRANSACTION = 107;
      public const byte ST_ROLLBACK_TRANSACTION = 108;
      public const byte ST_ROLLBACK_RET_TRANSACTION = 109;
      public const byte ST_CONNECT = 110;
      public const byte ST_RECONNECT = 111;
      public const byte ST_SET = 112;
      public const byte ST_CREATE_DATABASE = 113;
      public const byte ST_DROP_DATABASE = 114;
      public const byte ST_BATCH_START = 115;
      public const byte ST_BATCH_EXECUTE = 116;
      /// <summary>
      /// prAutoDDL has the value 101, the same as ST_DDL, so the two kinds of code cannot be told
      /// apart by value alone and must be kept apart by where they are used.
      /// </summary>
      public const byte prAutoDDL = 101;
      private class ScriptProcessorRefs
      {
         private TCustomIBCScriptProcessor TCustomIBCScriptProcessor;
      }
      static IBCScriptProcessorUni()
      {
         // Each listed type's static constructor runs here, if it has not already, before
         // InitScriptProcessor, so every one of these types is initialized by the time this class
         // is.
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCParserUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCConstsUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
         InitScriptProcessor();
      }

      public static void InitScriptProcessor()
      {
      }
   }
}
