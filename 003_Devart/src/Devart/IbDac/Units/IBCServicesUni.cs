/*
 * Declares the property codes prKeyGenerator, prGeneratorMode and prGeneratorStep, and the static
 * ushort table IBCDataTypeMap. The static constructor fills the table first, then runs the listed
 * types' initializers and finally calls InitServices.
 */
namespace Devart.IbDac.Units
{
   using System;
   using Elrevia.Vcl;
   using Devart.Dac.Units;

   public sealed class IBCServicesUni
   {
      /// <summary>
      /// The three property codes run consecutively from 101 to 103.
      /// </summary>
      public const byte prKeyGenerator = 101;
      public const byte prGeneratorMode = 102;
      public const byte prGeneratorStep = 103;
      /// <summary>
      /// Looked up by position. The table holds 38 entries, so valid indices are 0 to 37 and any
      /// other index throws IndexOutOfRangeException; for example, index 8 yields 27 and index 37
      /// yields 28.
      /// </summary>
      internal static ushort[] IBCDataTypeMap;
      private class ServiceRefs
      {
         private TCustomIBCSQLGenerator TCustomIBCSQLGenerator;
         private TCustomIBCDataSetUpdater TCustomIBCDataSetUpdater;
         private _TGeneratorMode _TGeneratorMode;
         private TCustomIBCDataSetService TCustomIBCDataSetService;
         private TCustomIBCDataTypesMap TCustomIBCDataTypesMap;
         private TIBCServerEnumerator TIBCServerEnumerator;
         private TCustomIBCDumpProcessor TCustomIBCDumpProcessor;
      }
      static IBCServicesUni()
      {
         // The table is assigned before any RunClassConstructor call, so it is already filled if
         // one of the dependent initializers reads it while this constructor is still running.
         IBCDataTypeMap = new ushort[]
         {
            0,
            1,
            3,
            4,
            4,
            10,
            5,
            12,
            27,
            6,
            7,
            8,
            21,
            22,
            4,
            13,
            14,
            0,
            0,
            0,
            0,
            0,
            0,
            102,
            25,
            11,
            17,
            17,
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            28
         };
         // Runs each listed type's static constructor, unless it has already run, before
         // InitServices, so these types are initialized whenever this class is first used.
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCCallUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCParserUni).TypeHandle);
         InitServices();
      }
      public static void InitServices()
      {
      }
   }
}
