/*
 * Exception subclass that only forwards its message to the base Exception.
 */
using System;

namespace BrariTec.Client
{
    public class FreelanceNoResultException : Exception
    {
        public FreelanceNoResultException(string message) : base(message)
        {
        }
    }
}
