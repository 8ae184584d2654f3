/*
 * Keeps the shared factory that builds a TMyScriptProcessor for a given TDAScript owner. Its
 * parent link is the TDAScriptProcessor factory.
 */
namespace Devart.MyDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.MyDac.MyScriptProcessorUni")]
public partial class TMyScriptProcessor : Devart.Dac.TDAScriptProcessor {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class ScriptProcessorFactory : Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory {
		public static new ScriptProcessorFactory Instance;
		public ScriptProcessorFactory() {
			FInstanceTypeHandle = typeof(TMyScriptProcessor).TypeHandle;
			// Points the parent link at the base script processor factory, so code that walks the
			// chain can reach the general factory.
			FClassParent = Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory.Instance;
		}

		static ScriptProcessorFactory() {
			Instance = new TMyScriptProcessor.ScriptProcessorFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMyScriptProcessor).TypeHandle);
		}

		/// <summary>
		/// Overrides the base owner-taking overload, so calls made through the base factory type
		/// still build the MySQL processor.
		/// </summary>
		public override System.Object CreateInstance(Devart.Dac.TDAScript Owner)
		{
			System.Object ret = new TMyScriptProcessor(Owner);
			return ret;}
	}
}

}
