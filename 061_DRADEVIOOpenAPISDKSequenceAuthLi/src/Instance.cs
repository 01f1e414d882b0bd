/*
 * Creates objects by reflection from an assembly-qualified type name, and casts an array argument
 * to object[]. Both return null instead of a value when the input cannot be used.
 */
using System;

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary
{
    class Instance
    {
        public Instance()
        {
        }

        /// <summary>
        /// 生成したいクラスを、アセンブリ修飾名により指定することでインスタンスを生成
        /// </summary>
        /// <param name="name">生成したいクラスのアセンブリ修飾名</param>
        /// <returns>指定したクラスのインスタンス(失敗時はnull)</returns>
        public object Create(string name)
        {
            try
            {
                Type type = Type.GetType(name);
                if (type == null)
                {
                    return null;
                }
                // CreateInstance with no arguments runs the parameterless constructor, and any
                // exception it raises is caught below and turned into null.
                return type.InvokeMember(null, System.Reflection.BindingFlags.CreateInstance, null, null, null);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// クラスを操作するメソッドに、数が不定の引数を渡す時に使用
        /// </summary>
        /// <param name="obj">分割したい配列</param>
        /// <returns>objを配列に分割したもの(失敗時はnull)</returns>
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
            // Arrays of reference types such as string[] pass this cast through array covariance.
            return (object[])obj;
        }
    }
}
