namespace VelveTia.SolvimexMDS
{
    public partial class CardBinding
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TrAuthModes;

        protected global::System.Web.UI.WebControls.Label lblAuthMode;

        protected global::System.Web.UI.WebControls.Label lblAuthModeValue;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::System.Web.UI.WebControls.Button btnRigister;
    }
}
