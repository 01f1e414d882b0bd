// The server controls of HPInstall.aspx's markup.
public partial class HPInstall
{
    protected global::System.Web.UI.WebControls.Label ServiceHostLbl;
    protected global::System.Web.UI.WebControls.Label AbacusAuthServerlbl;
    protected global::System.Web.UI.WebControls.Label WsdlLabel;
}
