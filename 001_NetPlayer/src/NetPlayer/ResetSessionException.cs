using System;

namespace NetPlayer
{
    public class ResetSessionException : System.Exception
    {
        /// <summary>
        /// The message argument is accepted but never passed to the base exception, so Message
        /// keeps the default text.
        /// </summary>
        public ResetSessionException(string strMessage)
        {

        }
    }
}
