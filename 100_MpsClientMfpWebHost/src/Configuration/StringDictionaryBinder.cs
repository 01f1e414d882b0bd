/*
 * Binds a request's form fields into a Dictionary<string, string>, converting each value to a
 * string.
 */
using System;
using System.Collections.Generic;
using Mps.Client.Mfp.WebHost.Helpers;
using Nancy;
using Nancy.ModelBinding;

namespace Mps.Client.Mfp.WebHost.Configuration
{
    public class StringDictionaryBinder : IModelBinder
    {
        public object Bind(NancyContext context, Type modelType, object instance, BindingConfig configuration, params string[] blackList)
        {
            // Fills the instance Nancy passed if it is already a string dictionary; otherwise it
            // starts a new one.
            var model = (instance as Dictionary<string, string>) ?? new Dictionary<string, string>();

            // Uses the form when a request exists; without one, it falls back to instance as an
            // object dictionary, or to an empty one.
            IDictionary<string, object> dict = context != null && context.Request != null && context.Request.Form != null
                ? (IDictionary<string, object>)(DynamicDictionary)context.Request.Form
                : (instance as Dictionary<string, object>) ?? new Dictionary<string, object>();
            
            foreach (var x in dict)
            {
                var value = Convert.ChangeType(x.Value, typeof(string)) as string;
                // Add throws on a key already in the model, so a prefilled instance that shares a
                // form key fails.
                model.Add(x.Key, value);
                
            }

            return model;
        }

        public bool CanBind(Type modelTypeToBind)
        {
            // Only Dictionary<,> closed over two types that pass Check against string qualifies;
            // every other type is rejected.
            if ((
                modelTypeToBind.IsGenericType &&
                modelTypeToBind.GetGenericTypeDefinition() == typeof(Dictionary<,>) &&
                modelTypeToBind.GetGenericArguments()[0].Check(typeof(string)) &&
                modelTypeToBind.GetGenericArguments()[1].Check(typeof(string))
            ))
            {
                return true;
            }
            return false;
        }
    }
}
