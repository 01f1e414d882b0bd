namespace VelveTia.DradeVio.App_GlobalResources
{
    /// <summary>The panel texts of the plug-in's screens (KMCommon.resx, zh-CN in KMCommon.zh-CN.resx), read through KMCommonHelper.GetResourceStr.</summary>
    internal class KMCommon
    {
    }
}
