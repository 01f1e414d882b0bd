using System;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;

namespace ElteLix.Mps.Client.Mfp.Web.Commons.Interface
{
    /// <summary>Sends a device's browser on to the secure print (pull-print) pages.</summary>
    public interface ISecurePrintRedirecter
    {
    }
}

namespace ElteLix.Mps.Client.Mfp.Web.Commons.Implementation
{
    public class SecurePrintRedirecter : ISecurePrintRedirecter
    {
    }
}

namespace ElteLix.Mps.Web.Commons.Extensions
{
    public static class FluentExtensions
    {
        /// <summary>Sets up the object with the action and gives it back.</summary>
        public static T With<T>(this T item, Action<T> setup)
        {
            setup(item);
            return item;
        }
    }
}
