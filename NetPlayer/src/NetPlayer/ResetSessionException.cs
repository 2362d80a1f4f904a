/*
 * An exception type that only carries a message, passed straight to System.Exception.
 */
using System;

namespace NetPlayer
{
    public class ResetSessionException : System.Exception
    {
        public ResetSessionException(string strMessage) : base(strMessage)
        {

        }
    }
}
