/*
 * Exception type with an optional message and no members beyond its constructors.
 */
using System;

namespace BrariTec.SharedBusiness
{
    public class IllegalAccessDetectedException : Exception
    {
        public IllegalAccessDetectedException()
        {
        }

        public IllegalAccessDetectedException(string message) : base(message)
        {
        }
    }
}
