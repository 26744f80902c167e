using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Huxley.Utilities.Core
{
    /// <summary>
    /// Finds the first operation of type T among operations and maps it.
    /// </summary>
    public class FindOperationVisitor<T, TBase, TOut> where T : class, TBase
    {
        private readonly Func<T, TOut> _map;

        public FindOperationVisitor(Func<T, TOut> map)
        {
            _map = map;
        }

        /// <summary>
        /// The map of the first operation of type T, or the default of TOut where there is none.
        /// </summary>
        public TOut Visit(IEnumerable<TBase> operations)
        {
            T found = operations.OfType<T>().FirstOrDefault();
            return found == null ? default(TOut) : _map(found);
        }
    }
}
