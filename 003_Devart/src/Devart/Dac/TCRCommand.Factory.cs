/*
 * Holds the shared command factory, which builds TCRCommand objects and hands out the factories
 * for a command's helper kinds: table info, SQL info and the SQL parser. The getters are virtual,
 * so a factory subclass can swap in its own helper classes while callers keep asking this
 * reference.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRCommand : System.IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class CommandFactory : Elrevia.Delphi.ClassReference
        {
            public static CommandFactory Instance;
            /// <summary>
            /// Reads the field on every access, so it follows any reassignment of Instance.
            /// </summary>
            public static CommandFactory prototype => Instance;
            public CommandFactory()
            {
                FInstanceTypeHandle = typeof(TCRCommand).TypeHandle;
            }

            static CommandFactory()
            {
                Instance = new CommandFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRCommand).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Activator builds the object through reflection and needs an accessible
                // parameterless constructor on TCRCommand. Unless a subclass overrides this
                // method, it always yields exactly a TCRCommand.
                object result = System.Activator.CreateInstance(typeof(TCRCommand));
                return result;
            }
            
            public virtual TCRTableInfo.TableInfoFactory GetTableInfoClass()
            {
                // Returns the shared singleton rather than a new factory, so all callers get the
                // same reference.
                TCRTableInfo.TableInfoFactory result = TCRTableInfo.TableInfoFactory.Instance;
                return result;
            }
            
            public virtual TSQLInfo.SqlInfoClass GetSQLInfoClass()
            {
                TSQLInfo.SqlInfoClass result = TSQLInfo.SqlInfoClass.Instance;
                return result;
            }
            
            public virtual TSQLParser.SqlParserClass GetParserClass()
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 1449);
                TSQLParser.SqlParserClass result;
                // The parser class reference is also the shared singleton.
                result = TSQLParser.SqlParserClass.Instance;
                return result;
            }
        }
    }
}
