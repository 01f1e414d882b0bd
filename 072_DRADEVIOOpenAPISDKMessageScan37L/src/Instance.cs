/*
 * Creates objects from type names by reflection and exposes array objects as object[], returning
 * null instead of throwing when no type is found or construction fails.
 */
namespace DRADEVIO.OpenAPISDK.MessageScan3_7Library
{
    using System;
    using System.Reflection;

    public class Instance
    {
        public Instance() { }

        public object Create(String name)
        {
            try
            {
                // A name without an assembly qualifier is looked up only in the calling assembly
                // and mscorlib.
                Type type = Type.GetType(name);

                if (type == null)
                {
                    return null;
                }

                // Passing null arguments selects the parameterless constructor.
                return type.InvokeMember(null, BindingFlags.CreateInstance, null, null, null);

            }
            catch
            {
                return null;
            }
        }
        public object[] Separate(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            else if (!obj.GetType().IsArray)
            {
                return null;
            }

            return (object[])obj;
        }
    }
}
