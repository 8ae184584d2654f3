/*
 * Defines an application exception built from a message, and a subclass that adds a settable
 * detail string alongside it.
 */
using System;

namespace MyGlobal
{
    public class MyException : Exception
    {
        public MyException(string message) : base(message) { }
    }

    /// <summary>
    /// Detail has a public setter, so handlers can replace it after construction.
    /// </summary>
    public class MyExceptionDetail : MyException
    {

        private string _Detail;

        public string Detail
        {
            get { return _Detail; }
            set { _Detail = value; }
        }

        public MyExceptionDetail(string message, string detail) : base(message)
        {
            Detail = detail;
        } 

    }
}
