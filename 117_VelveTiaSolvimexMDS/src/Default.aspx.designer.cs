namespace VelveTia.SolvimexMDS
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.TextBox txtUSBCardID;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Button btnUserToken;

        protected global::System.Web.UI.WebControls.Button btnPinCode;

        protected global::System.Web.UI.WebControls.Label lblCardNumber;
    }
}
