/*
 * Declares an ApplicationException subtype that carries no message or data.
 */
using System;

namespace OutlookAddIn4
{
    public class ThreeLettersAtMinimumException : ApplicationException
    {
        public ThreeLettersAtMinimumException()
        { }
    }
}
