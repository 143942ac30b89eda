using System;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// A business failure: the field or program it concerns (Name), what went wrong (Logistic)
    /// and the value it refers to (Refx).
    /// </summary>
    public class LogisticException : Exception
    {
        public LogisticException(string name, string logistic, string refx) : base(name + ": " + logistic + " " + refx)
        {
            Name = name;
            Logistic = logistic;
            Refx = refx;
        }

        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }
    }
}
