/*
 * Converts a browser certificate list request from the sequence-layer type to the message-layer
 * type, and converts the message-layer response back to the sequence-layer type. Each static
 * method builds a two-column table that pairs a source property path with a destination path. It
 * then creates an empty destination object and passes the flag, the table, the input and the
 * output to a new CopyValue instance, which does the copying. The private constructor stops other
 * classes from creating instances, so the class is used only through its static methods.
 */
using System;
using System.Collections.Generic;
using ReqMsg = DRADEVIO.OpenAPISDK.MessageSetup4_7Library.IF.AppReqExtGetBrowserCertificateListNS;
using ResMsg = DRADEVIO.OpenAPISDK.MessageSetup4_7Library.IF.AppResExtGetBrowserCertificateListNS;
using ResSDK = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetBrowserCertificateListNS;
using ReqSDK = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetBrowserCertificateListNS;

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.V4_7.Convert
{
    /// <summary>
    /// UI層とSequence層のパラメータの変換クラス。
    /// </summary>
    internal class GetBrowserCertificateListParameter
    {
        /// <summary>
        /// インスタンスの初期化。
        /// </summary>
        private GetBrowserCertificateListParameter() { }

        /// <summary>
        /// Sequence層向けのリクエストデータを、Message層向けに変換する。
        /// </summary>
        /// <param name="input">Sequence層向けのリクエストデータ。</param>
        /// <returns>Message層向けのリクエストデータ。</returns>
        public static ReqMsg.AppReqExtGetBrowserCertificateList ToReqMessage(ReqSDK.ReqGetBrowserCertificateList input)
        {
            // Each row pairs a source path (left column) with a destination path (right column),
            // and this request table has only the CertificateType row.
            string[,] keyNames = new string[,] {
                { "AppReqExtGetBrowserCertificateList.CertificateType", "ReqGetBrowserCertificateList.CertificateType" }
            };

            var output = new ReqMsg.AppReqExtGetBrowserCertificateList();
            // The leading flag is true here, while the response conversion passes false, and the
            // output object is filled in place.
            new CopyValue().CopyTo(true, keyNames, input, output);

            return output;
        }


        /// <summary>
        /// Message層向けのレスポンスデータを、Sequence層向けに変換する。
        /// </summary>
        /// <param name="input">Message層向けのレスポンスデータ。</param>
        /// <returns>Sequence層のレスポンスデータ。</returns>
        public static ResSDK.ResGetBrowserCertificateList ToResSdkIF(ResMsg.AppResExtGetBrowserCertificateList input)
        {
            // The three rows map the certificate details list, the function version and the result
            // between properties of the same name.
            string[,] keyNames = new string[,] {
                { "AppResExtGetBrowserCertificateList.BrowserCertificateDetailsList", "ResGetBrowserCertificateList.BrowserCertificateDetailsList" },
                { "AppResExtGetBrowserCertificateList.FunctionVersion", "ResGetBrowserCertificateList.FunctionVersion" },
                { "AppResExtGetBrowserCertificateList.Result", "ResGetBrowserCertificateList.Result" }
            };

            var output = new ResSDK.ResGetBrowserCertificateList();

            // This is the same copy call as on the request side, but the leading flag is false.
            new CopyValue().CopyTo(false, keyNames, input, output);

            return output;
        }
    }
}
