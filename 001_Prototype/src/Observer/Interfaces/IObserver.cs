/*
 * Declares an identified holder of a value of type T that raises an Update event carrying a T.
 */
using System;

namespace Observer.Interfaces
{
    public interface IObserver<T>
    {
        string Uid { get; }

        T Value { get; }

        event Action<T> Update;
    }
}
