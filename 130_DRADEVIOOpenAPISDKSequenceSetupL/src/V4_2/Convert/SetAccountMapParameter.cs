/*
 * Builds an AppReqExtSetAccountMap from a ReqSetAccountMap: a new output object, the input and a
 * table of paired member names go to CopyValue.CopyTo, and the output is returned afterwards.
 */
using System;
using System.Collections.Generic;

using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqSetAccountMapNS;
using DRADEVIO.OpenAPISDK.MessageSetup4_2Library.IF.AppReqExtSetAccountMapNS;

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.V4_2.Convert
{
    class SetAccountMapParameter
    {
        /// <summary>
        /// Private, so the class is never instantiated and callers use only the static
        /// ToReqMessage.
        /// </summary>
        private SetAccountMapParameter()
        { }

        public static AppReqExtSetAccountMap ToReqMessage(ReqSetAccountMap input)
        {
            // Each row names an output member, then the input member of the same name. Because the
            // names are plain strings, the compiler does not check them against either type.
            string[,] ListCorrespondence = {
                                                  {"AppReqExtSetAccountMap.ApplicationRegistration", "ReqSetAccountMap.ApplicationRegistration"}, 
                                                  {"AppReqExtSetAccountMap.SpecialUserType", "ReqSetAccountMap.SpecialUserType"},
                                                  {"AppReqExtSetAccountMap.AccountMap", "ReqSetAccountMap.AccountMap"}
                                                
                                              };

            AppReqExtSetAccountMap output = new AppReqExtSetAccountMap();

            CopyValue cv = new CopyValue();
            cv.CopyTo(true, ListCorrespondence, input, output);
            return output;
        }
    }
}
