using System;
using System.Collections.Generic;

namespace SampleAppCommonLib
{
    /// <summary>
    /// The outcome of one SetupCommonManager call: Result is true on success; otherwise ErrorInfo
    /// holds the text to show.
    /// </summary>
    public class StatusInfo
    {
        public bool Result;
        public string ErrorInfo = string.Empty;
    }

    /// <summary>One MFP found by a search.</summary>
    public class SearchMFPInfo
    {
        public string IPAddress;
        public string ProductName;
        /// <summary>True when the MFP speaks the manager's setup and service function versions.</summary>
        public bool IsVersionSupported;
    }

    public class SearchEndNotifyEventArgs : EventArgs
    {
        public List<SearchMFPInfo> SearchMFPInfoList;

        public SearchEndNotifyEventArgs(List<SearchMFPInfo> searchMFPInfoList)
        {
            SearchMFPInfoList = searchMFPInfoList;
        }
    }

    public delegate void SearchEndNotifyEventHandler(object sender, SearchEndNotifyEventArgs e);

    /// <summary>An MFP came up (PowerStatus true) or went down.</summary>
    public class MFPPowerChangedNotifyEventArgs : EventArgs
    {
        public bool PowerStatus;
        public string IPAddress;
    }

    public delegate void MFPPowerChangedNotifyEventHandler(object sender, MFPPowerChangedNotifyEventArgs e);
}
