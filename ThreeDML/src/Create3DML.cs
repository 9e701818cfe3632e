/*
 * Declares a class that holds only an internal static read-only callback field returning bool.
 */
using System;

namespace ThreeDML
{
    public class Create3DML
    {
        internal static readonly Func<bool> _callback;
    }
}
