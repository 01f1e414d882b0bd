/*
 * Keeps MFP output management client items in a list that callers add to, search and remove from.
 * Lookups scan the list in order and compare IPs as exact, case-sensitive strings.
 */
using VelveTia.SolvimexSDK4._0._1.Proxy;
using System.Collections.Generic;

namespace VelveTia.SolvimexMDS.Common
{
    public class MfpOutputManagementClients
    {
        private readonly List<MfpOutputManagementClientItem> _clientItems;

        public MfpOutputManagementClients()
        {
            _clientItems = new List<MfpOutputManagementClientItem>();
        }

        /// <summary>
        /// Any entry with the same MfpIp is replaced, so adding through this method keeps at most
        /// one entry per address. The new item goes to the end.
        /// </summary>
        public void AddOrUpdateSameIpMfp(MfpOutputManagementClientItem clientItem)
        {
            var existingItem = GetClientItem(clientItem.MfpIp);
            if (existingItem != null)
                _clientItems.Remove(existingItem);
            _clientItems.Add(clientItem);
        }

        /// <summary>
        /// The given item is removed by reference; an item not in the list is ignored.
        /// </summary>
        public void Remove(MfpOutputManagementClientItem clientItem)
        {
            _clientItems.Remove(clientItem);
        }

        public bool IsExist(string mfpIp)
        {
            foreach (MfpOutputManagementClientItem item in _clientItems)
            {
                if (mfpIp == item.MfpIp)
                    return true;
            }
            return false;
        }

        public MfpOutputManagementClientItem GetClientItem(string mfpIp)
        {
            foreach (MfpOutputManagementClientItem item in _clientItems)
            {
                if (mfpIp == item.MfpIp)
                    return item;
            }
            return null;
        }
    }
}
