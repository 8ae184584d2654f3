/*
 * Gives TUniDataSource, a TCRDataSource subclass, a metaclass object that records the instance
 * type and its parent metaclass and builds new instances from an owner component. Touching either
 * type first runs the class constructor of the Uni unit type, so unit-level setup precedes any
 * instance creation.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;

namespace Devart.UniDac
{
    [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Uni")]
    public class TUniDataSource : TCRDataSource
    {
        /// <summary>
        /// Runs the unit type's static constructor before any TUniDataSource member is used.
        /// </summary>
        static TUniDataSource()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliant(false)]
        public class UniDataSourceFactory : TCRDataSource.DataSourceClass
        {
            /// <summary>
            /// Singleton, assigned once by the static constructor below.
            /// </summary>
            public static UniDataSourceFactory sharedInstance;

            public UniDataSourceFactory()
            {
                FInstanceTypeHandle = typeof(TUniDataSource).TypeHandle;
                // Parent link is the base data source metaclass's shared Instance.
                FClassParent = TCRDataSource.DataSourceClass.Instance;
            }


            static UniDataSourceFactory()
            {
                sharedInstance = new TUniDataSource.UniDataSourceFactory();
                // Runs after the singleton is assigned, so sharedInstance is already set if
                // TUniDataSource's class constructor reads it.
                RuntimeHelpers.RunClassConstructor(typeof(TUniDataSource).TypeHandle);
            }

            /// <summary>
            /// Override of the base metaclass method, so creating through a base-typed factory
            /// reference still yields a TUniDataSource.
            /// </summary>
            public override object CreateInstance(Component Owner)
            {
                object Result = new TUniDataSource(Owner);
                return Result;
            }
        }

         public TUniDataSource(Component Owner) : base(Owner)
         {
         }
    }
    }
