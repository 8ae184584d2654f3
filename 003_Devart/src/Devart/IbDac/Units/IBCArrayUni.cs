/*
 * Holds static helpers for array descriptors. ARRAYDESC_LENGTH picks a descriptor byte size from
 * the descriptor kind. AdaptArrayDesc rewrites a descriptor's data type and length in place.
 * GetItemType maps a descriptor's data type code to a variant type, an internal type and a
 * per-item byte size. When AdaptArrayDesc runs before GetItemType, every code it rewrites becomes
 * 27, which GetItemType handles in its 8-byte Int64 branch. The static constructor forces the
 * listed types' initializers to run in order before it calls InitArrays.
 */
namespace Devart.IbDac.Units
{
   using System;
   using Elrevia.Vcl;
   using Devart.Dac.Units;
   
   public sealed class IBCArrayUni
   {
      private class ArrayRefs
      {
         private int[] TIBCIntegerDynArray;
         private TARRAYDESCType TARRAYDESCType;
         private TDescAccessor TDescAccessor;
         private TCustomIBCArray TCustomIBCArray;
         private TIBCArrayType TIBCArrayType;
         private TIBCArrayUtils TIBCArrayUtils;
      }
      static IBCArrayUni()
      {
         // RunClassConstructor runs each listed type's static constructor now, unless it has
         // already run, so those types are initialized before InitArrays and before any member of
         // this class is used.
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCCallUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCParserUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCErrorUni).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCConstsUni).TypeHandle);
         InitArrays();
      }

      /// <summary>
      /// Returns 212 for the adGDS7 kind and 136 for every other kind, so any further
      /// TARRAYDESCType value would also get 136.
      /// </summary>
      internal static int ARRAYDESC_LENGTH(TARRAYDESCType ArrayDescType)
      {
         int result;
         if (ArrayDescType == TARRAYDESCType.adGDS7)
         {
            result = 212;
         }
         else
         {
            result = 136;
         }
         return result;
      }

      /// <summary>
      /// Every case writes all three ref parameters, so whatever the caller passed in is always
      /// overwritten. Sizes come from sizeof of the managed types, which is why the method is
      /// unsafe; for example, code 8 gives InternalSize 4 and code 7 gives 2.
      /// </summary>
      internal unsafe static void GetItemType(TDescAccessor DescAccessor, ref int VariantType, ref ushort InternalType, ref int InternalSize)
      {
         switch (DescAccessor.DataType)
         {
            case 10:
            case 11:
            case 16:
            case 27:
               // Codes 10, 11, 16 and 27 share one 8-byte Int64 layout, and 27 is the code
               // AdaptArrayDesc writes when it rewrites a descriptor.
               VariantType = 5;
               InternalType = 5;
               InternalSize = sizeof(System.Int64);
               break;
            case 8:
               VariantType = 3;
               InternalType = 4;
               InternalSize = sizeof(System.Int32);
               break;
            case 7:
               VariantType = 2;
               InternalType = 3;
               InternalSize = sizeof(System.Int16);
               break;
            case 17:
               VariantType = 11;
               InternalType = 10;
               InternalSize = sizeof(System.Int16);
               break;
            case 12:
               VariantType = 7;
               InternalType = 6;
               // Codes 12, 13 and 35 share variant type 7 and the size of TDateTime, but each
               // keeps its own internal type: 6, 7 and 8.
               InternalSize = sizeof(Elrevia.Delphi.TDateTime);
               break;
            case 13:
               VariantType = 7;
               InternalType = 7;
               InternalSize = sizeof(Elrevia.Delphi.TDateTime);
               break;
            case 35:
               VariantType = 7;
               InternalType = 8;
               InternalSize = sizeof(Elrevia.Delphi.TDateTime);
               break;
            case 14:
            case 15:
            case 37:
            case 38:
            case 40:
            case 41:
               VariantType = 12;
               InternalType = 1;
               // These codes size each item at one byte more than the descriptor's Length, so
               // Length 10 gives 11. The checked addition makes a Length of int.MaxValue throw
               // OverflowException rather than wrap to a negative size.
               InternalSize = checked(DescAccessor.Length + 1);
               break;
            case 9:
            case 18:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 28:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
            case 36:
            case 39:
            // The listed codes and any code not named elsewhere all report variant type 12,
            // internal type 0 and a size of 0.
            default:
               VariantType = 12;
               InternalType = 0;
               InternalSize = 0;
               break;
         }
      }

      /// <summary>
      /// Changes the descriptor in place. Codes 10 and 16 always become code 27 with Length 8.
      /// Codes 7 and 8 change the same way only when Scale is non-zero, so code 8 with Scale -2
      /// becomes 27/8, while Scale 0 leaves it as it is. Every other code is left untouched.
      /// </summary>
      internal static void AdaptArrayDesc(TDescAccessor DescAccessor)
      {
         switch (DescAccessor.DataType)
         {
            case 10:
            case 16:
               DescAccessor.DataType = 27;
               DescAccessor.Length = 8;
               break;
            case 7:
            case 8:
               if (DescAccessor.Scale != 0)
               {
                  DescAccessor.DataType = 27;
                  DescAccessor.Length = 8;
               }
               break;
         }
      }

      public static void InitArrays()
      {
      }
   }
}
