using System;

namespace mrCommun
{
    /// <summary>
    /// An error whose message is for the user and whose Detail keeps the technical text (for
    /// instance the parser's message when a file cannot be read).
    /// </summary>
    public class ExceptionDetail : Exception
    {
        private string _Detail;

        public string Detail
        {
            get { return _Detail; }
            set { _Detail = value; }
        }

        public ExceptionDetail(string message, string detail) : base(message)
        {
            Detail = detail;
        }
    }
}
