/*
 * Builds an AppReqExtSetDeviceSetting from a ReqSetDeviceSetting. It creates a new output object
 * and passes it, the input and an eleven-row table of paired member names to CopyValue.CopyTo,
 * then returns the output. It follows the same pattern as the account-map converter in this
 * namespace, differing only in the types and the rows of the table.
 */
using System;
using System.Collections.Generic;

using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqSetDeviceSettingNS;
using DRADEVIO.OpenAPISDK.MessageSetup4_2Library.IF.AppReqExtSetDeviceSettingNS;

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.V4_2.Convert
{
    class SetDeviceSettingParameter
    {
        /// <summary>
        /// Private, so the class is never instantiated and callers use only the static
        /// ToReqMessage.
        /// </summary>
        private SetDeviceSettingParameter()
        { }

        public static AppReqExtSetDeviceSetting ToReqMessage(ReqSetDeviceSetting input)
        {
            // Each row pairs an output member path with the input member of the same name. As
            // plain strings, these names are not checked by the compiler. The comma after the last
            // row is allowed in a C# array initializer and adds no row, so the table still has
            // eleven rows.
            string[,] ListCorrespondence = {
                                                  {"AppReqExtSetDeviceSetting.SettingType", "ReqSetDeviceSetting.SettingType"}, 
                                                  {"AppReqExtSetDeviceSetting.LogoutSetting", "ReqSetDeviceSetting.LogoutSetting"},
                                                  {"AppReqExtSetDeviceSetting.ScreenSaverSetting", "ReqSetDeviceSetting.ScreenSaverSetting"},
                                                  {"AppReqExtSetDeviceSetting.DefaultPanelSetting", "ReqSetDeviceSetting.DefaultPanelSetting"},
                                                  {"AppReqExtSetDeviceSetting.JobLog", "ReqSetDeviceSetting.JobLog"},
                                                  {"AppReqExtSetDeviceSetting.FaxSetting", "ReqSetDeviceSetting.FaxSetting"},
                                                  {"AppReqExtSetDeviceSetting.PreviewSetting", "ReqSetDeviceSetting.PreviewSetting"},
                                                  {"AppReqExtSetDeviceSetting.PrintWithoutAuthSetting", "ReqSetDeviceSetting.PrintWithoutAuthSetting"},
                                                  {"AppReqExtSetDeviceSetting.FunctionLimitation", "ReqSetDeviceSetting.FunctionLimitation"},
                                                  {"AppReqExtSetDeviceSetting.CacheFunctionSetting", "ReqSetDeviceSetting.CacheFunctionSetting"},
                                                  {"AppReqExtSetDeviceSetting.ServerDownCounterLimitSetting", "ReqSetDeviceSetting.ServerDownCounterLimitSetting"},
                                              };

            // Created empty here and filled only through the CopyTo call below.
            AppReqExtSetDeviceSetting output = new AppReqExtSetDeviceSetting();

            CopyValue cv = new CopyValue();
            // Takes the same leading true argument as the account-map converter.
            cv.CopyTo(true, ListCorrespondence, input, output);
            return output;
        }
    }
}
