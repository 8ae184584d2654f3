/*
 * Singleton factory that creates TCustomIBCScriptProcessor objects for a TDAScript owner, linked
 * to the base script processor factory's singleton as parent.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCScriptProcessorUni")]
public partial class TCustomIBCScriptProcessor : TDAScriptProcessor
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public new partial class ScriptProcessorFactory : TDAScriptProcessor.ScriptProcessorFactory{
		public static new ScriptProcessorFactory Instance;
		public ScriptProcessorFactory()
		{
			FInstanceTypeHandle = typeof(TCustomIBCScriptProcessor).TypeHandle;
			FClassParent = TDAScriptProcessor.ScriptProcessorFactory.Instance;
		}

		static ScriptProcessorFactory(){
			Instance = new TCustomIBCScriptProcessor.ScriptProcessorFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCScriptProcessor).TypeHandle);
		}

		public override object CreateInstance(TDAScript Owner){
			// The constructor is bound by reflection at run time. If no public constructor accepts
			// the owner, this throws MissingMethodException, and an exception raised inside the
			// constructor arrives wrapped in TargetInvocationException.
			return System.Activator.CreateInstance(typeof(TCustomIBCScriptProcessor), Owner);
		}
	}
}
}
