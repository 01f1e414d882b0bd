/*
 * Builds objects from type names through reflection and treats array objects as object arrays,
 * returning null when no type or array is found.
 */
using System;

namespace DRADEVIO.OpenAPISDK.MessageScan3_5Library
{
    public class Instance
    {
        public Instance()
        {
        }

        public object Create(string name)
        {
            try
            {
              System.Type type = System.Type.GetType(name);
              if (type == null)
              {
                return null;
              }

              // With no argument list, the public parameterless constructor of the resolved type
              // is called.
              return type.InvokeMember(null,
                                    System.Reflection.BindingFlags.CreateInstance,
                                    null,
                                    null,
                                    null);
            }
            catch
            {
                // Any failure, such as the type having no parameterless constructor, ends as null.
                return null;
              
            }
        }

        public object[] Separate(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (!obj.GetType().IsArray)
            {
                return null;
            }

            // Arrays of reference types cast directly, while a value-type array such as int[]
            // makes this cast throw.
            return (object[])obj;
        }
    }
}
