/*
 * Converts a ReqSetIcon request into a new AppReqExtSetIcon message by passing a table of six
 * property paths to CopyValue and then assigning the file stream by hand.
 */
using DRADEVIO.OpenAPISDK.MessageSetup2_1Library.IF.AppReqExtSetIconNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqSetIconNS;
using System.Collections.Generic;
using System.IO;

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.V2_1.Convert
{
    /// <summary>
    /// <see cref="ReqSetIcon"/>パラメータ変換クラス
    /// </summary>
    internal class SetIconParameter
    {
        /// <summary>
        /// The private constructor stops instances, so the class is used only through its static
        /// method.
        /// </summary>
        private SetIconParameter()
        {
        }

        /// <summary>
        /// ReqSetIconをAppReqExtSetIconに変換する。
        /// </summary>
        /// <param name="input">取得したパラメータ</param>
        /// <returns>変換したパラメータ</returns>
        public static AppReqExtSetIcon ToReqMessage(ReqSetIcon input)
        {

            // Each row pairs an AppReqExtSetIcon member path with the ReqSetIcon member of the
            // same name; FileStream is not in the table.
            string[,] copyTarget = new string[,]{
                { "AppReqExtSetIcon.ApplicationRegistration",  "ReqSetIcon.ApplicationRegistration"},
                { "AppReqExtSetIcon.IconType"                , "ReqSetIcon.IconType"},
                {"AppReqExtSetIcon.ApplicationLogoIcon",  "ReqSetIcon.ApplicationLogoIcon"},
                {"AppReqExtSetIcon.CommonIcon",  "ReqSetIcon.CommonIcon"},
                {"AppReqExtSetIcon.FileName",  "ReqSetIcon.FileName"},
                { "AppReqExtSetIcon.theSignedForm",  "ReqSetIcon.theSignedForm"}
            };

            AppReqExtSetIcon result = new AppReqExtSetIcon();

            new CopyValue().CopyTo(true, copyTarget, input, result);

            // This assigns the same stream reference, so the message and the request share one
            // open stream.
            result.FileStream = input.FileStream;

            return result;
        }
    }
}
