// Stand-in for the DRADEVIO OpenAPI SDK setup library's icon class, absent from 130's fragment.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.IconNS
{
    /// <summary>
    /// An icon of an application in the device's application list (ApplicationListIcon.Icon).
    /// Nothing reads its contents, so it holds none.
    /// </summary>
    public class Icon
    {
        public Icon Clone()
        {
            return new Icon();
        }

        /// <summary>
        /// A null argument gives false.
        /// </summary>
        public bool Equals(Icon obj)
        {
            return obj != null;
        }
    }
}
