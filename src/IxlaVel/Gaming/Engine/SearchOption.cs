/*
 * Comparison choices for a search: equality, StartWith, EndWith and Contians tests with their
 * negations, four orderings, and IN.
 */
using System;

namespace IxlaVel.Gaming.Engine
{
    [Serializable]
    public enum SearchOption
    {
        Equal,
        NotEqual,
        StartWith,
        EndWith,
        Contians,
        NotContains,
        NotStartWith,
        NotEndWith,
        Greater,
        Less,
        GreaterOrEqual,
        LessOrEqual,
        IN
    }
}
