namespace VelveTia.SolvimexMDS
{
    public partial class MainPage
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MainPage_functionDivInfo1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.Image imgCCOK;
        protected global::System.Web.UI.WebControls.Image imgCCNone;
        protected global::System.Web.UI.WebControls.Label lblCC;
        protected global::System.Web.UI.WebControls.Image imgMCOK;
        protected global::System.Web.UI.WebControls.Image imgMCNone;
        protected global::System.Web.UI.WebControls.Label lblMC;
        protected global::System.Web.UI.WebControls.Image imgCPOK;
        protected global::System.Web.UI.WebControls.Image imgCPNone;
        protected global::System.Web.UI.WebControls.Label lblCP;
        protected global::System.Web.UI.WebControls.Image imgMPOK;
        protected global::System.Web.UI.WebControls.Image imgMPNone;
        protected global::System.Web.UI.WebControls.Label lblMP;
        protected global::System.Web.UI.WebControls.Image imgSOK;
        protected global::System.Web.UI.WebControls.Image imgSNone;
        protected global::System.Web.UI.WebControls.Label lblS;
        protected global::System.Web.UI.WebControls.Image imgFOK;
        protected global::System.Web.UI.WebControls.Image imgFNone;
        protected global::System.Web.UI.WebControls.Label lblF;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MainPage_functionDivInfo2;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblJobCount;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblQuota;
        protected global::System.Web.UI.WebControls.Button btnCopy;
        protected global::System.Web.UI.WebControls.Button btnScan;
        protected global::System.Web.UI.WebControls.Button btnTaskList;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
