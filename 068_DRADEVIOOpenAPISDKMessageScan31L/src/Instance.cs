using System;
using System.Reflection;

namespace DRADEVIO.OpenAPISDK.MessageScan3_1Library
{
    public class Instance
    { 
        public Instance()
        {
        }

        /// <summary>
        /// Resolves the type by name and runs its parameterless constructor; a name outside the
        /// calling assembly and core library needs its assembly-qualified form.
        /// </summary>
        public object Create(string name)
        {
            try
            {
                // Get Type
                Type target = Type.GetType(name);
                // An unresolved name yields null instead of an exception.
                if (target == null)
                {

                    return null;
                }

                // Create Instance
                return target.InvokeMember(
                    null,
                    BindingFlags.CreateInstance,
                    null,
                    null,
                    null
                );
            }
            catch
            {
                // Any failure inside, such as a missing constructor, also returns null.
                return null;
            }
        }

        public object[] Separate(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            // Non-array input returns null, like null input.
            if (obj.GetType().IsArray == false)
            {
                return null;
            }

            return (object[])obj;
        }
    }
}
