using System;
using System.Collections.Generic;
using System.Reflection;

namespace VALNEVIK.ARLive.Dynamic
{
    /// <summary>
    /// Makes objects for interfaces of plain properties, such as the projection keys, with no class
    /// written for each.
    /// </summary>
    public static class ARLiveDynamicType<T> where T : class
    {
        /// <summary>
        /// A new object implementing T. Each property keeps what is set on it, and reads the default
        /// of its type until then.
        /// </summary>
        public static T NewInstance()
        {
            return DispatchProxy.Create<T, PropertyStore>();
        }
    }

    /// <summary>
    /// Backs the property getters and setters of a dynamic instance with values by property name.
    /// </summary>
    internal class PropertyStore : DispatchProxy
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            string propertyName = targetMethod.Name.Substring("get_".Length);
            if (targetMethod.Name.StartsWith("set_"))
            {
                _values[propertyName] = args[0];
                return null;
            }

            object value;
            if (_values.TryGetValue(propertyName, out value))
            {
                return value;
            }

            return targetMethod.ReturnType.IsValueType ? Activator.CreateInstance(targetMethod.ReturnType) : null;
        }
    }
}
