// Replacement for the outside library Dot.StreamObject, which cannot be had: its own failures.
using System;

namespace Dot.StreamObject
{
    public class ObjectException : Exception
    {
        public ObjectException(string message) : base(message)
        {
        }
    }
}
