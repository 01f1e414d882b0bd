public partial class HPInstall : System.Web.UI.Page
{
}
