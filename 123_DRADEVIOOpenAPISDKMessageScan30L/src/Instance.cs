/*
 * Builds an object from a type name by reflection and views an array object as object[]; both
 * methods return null for unusable input.
 */
namespace DRADEVIO.OpenAPISDK.MessageScan3_0Library
{
    using System;
    using System.Reflection;

    public class Instance
    {
        public Instance()
        {
        }

        /// <summary>
        /// 指定したタイプのインスタンスを生成する
        /// </summary>
        /// <param name="name">インスタンス化させたいオブジェクト名</param>
        /// <returns>生成したオブジェクト(失敗時null)</returns>
        public object Create(string name)
        {
            try
            {
                // Without an assembly-qualified name, only the calling assembly and mscorlib are
                // searched; an unknown name gives null here.
                Type objType = Type.GetType(name);
                if (objType == null)
                {
                    return null;
                }
                // Calls the public parameterless constructor, and any exception it raises is
                // caught below and returns null.
                return objType.InvokeMember(null, BindingFlags.CreateInstance, null, null, null);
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
            if (!obj.GetType().IsArray)
            {
                return null;
            }
            return (object[])obj;
        }
    }
}
