/*
 * Cache of values stored per customer under string keys, with a call that registers which other
 * keys a key depends on.
 */
using System;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ISiteServiceCache
    {
        void RegisterCacheKeyDependencies(string cacheKey, params string[] dependentOnCacheKeys);
        T GetValue<T>(Guid customerId, string key);
        void SetValue<T>(Guid customerId, string cacheKey, T value);
        void RemoveValue(Guid customerId, string key);
    }
}
