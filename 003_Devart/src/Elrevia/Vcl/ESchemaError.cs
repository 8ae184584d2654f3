/*
 * Defines an exception derived from EXMLDocError. Its static constructor first runs the class
 * constructor of the XmlSchema unit type, and its three constructors pass their arguments to the
 * base.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class ESchemaError : EXMLDocError
    {
        static ESchemaError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public ESchemaError()
        {
        }

        public ESchemaError(string message)
            : base(message)
        {
        }

        public ESchemaError(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
