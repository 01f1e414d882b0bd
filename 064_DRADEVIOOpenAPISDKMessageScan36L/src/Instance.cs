using System;
using System.Collections.Generic;

/// @cond PRIVATE
namespace DRADEVIO.OpenAPISDK.MessageScan3_6Library
{
    /// <summary>
    /// Defines environment operation instence functions.
    /// </summary>
    public class Instance
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        public Instance()
        {
            
        }

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="name">Class name with assembly name.<br />
        /// Null, empty string("") or an unknown type returns null.
        /// </param>
        /// <returns>Instance.</returns>
        public Object Create(string name)
        {
            try
            {
                // Without an assembly-qualified name, only the calling assembly and mscorlib are
                // searched. A null name throws here and is caught below, so it also yields null.
                Type t = Type.GetType(name);
                if (t == null)
                {
                    return null;
                }
                else
                {
                    // Null arguments select the public parameterless constructor. A type without
                    // one, or an abstract type, throws and falls to the catch.
                    return t.InvokeMember(null, System.Reflection.BindingFlags.CreateInstance, null, null, null);
                }
            }
            catch
            {
                // Any failure, including a throwing constructor, is reported only as null.
                return null;
            }
        }

        /// <summary>
        /// Converts an array of constructor parameters into an argument array.
        /// </summary>
        /// <param name="obj">List of constructor arguments.
        /// Null or a value that is not an array returns null.
        /// </param> 
        /// <returns>Arguments array.</returns>
        /// <remarks>
        /// @cond PRIVATE
        /// </remarks>
        public Object[] Separate(Object obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (!obj.GetType().IsArray)
            {
                return null;
            }

            // Through array covariance, string[] and other reference-type arrays are accepted
            // here.
            return (Object[])obj;
        }
        /// @endcond
    }
}
/// @endcond
