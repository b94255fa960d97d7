/*
 * Compares items by a nullable Guid taken from each item through a function the caller supplies.
 * Dictionaries, hash sets and LINQ set operations can then treat two objects with the same id as
 * the same item.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class IdEqualityComparer<T> : IEqualityComparer<T>
    {
        private Func<T, Guid?> _getIdFunc;

        public IdEqualityComparer(Func<T, Guid?> getIdFunc)
        {
            _getIdFunc = getIdFunc;
        }

        public bool Equals(T x, T y)
        {
            Guid? idX = _getIdFunc(x);
            Guid? idY = _getIdFunc(y);

            // Two items that both have no id count as equal. An item with an id never equals one
            // without.
            if (idX.HasValue != idY.HasValue)
            {
                return false;
            }

            if (!idX.HasValue)
            {
                return true;
            }

            return idX.Value == idY.Value;
        }

        public int GetHashCode(T obj)
        {
            return _getIdFunc(obj).GetHashCode();
        }
    }
}
