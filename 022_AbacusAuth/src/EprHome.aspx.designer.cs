namespace AbacusAuth
{
    public partial class EprHome
    {
        /// <summary>
        /// The lblError control of EprHome.aspx.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblError;
    }
}
