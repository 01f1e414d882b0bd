namespace VelveTia.SolvimexMDS
{
    public partial class ContentView
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label lblDocumentTitle;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Literal ltMsg;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Image imgContent;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.Label lblCurrentPage;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.Label lblTotalPage;

        protected global::System.Web.UI.WebControls.Button btnReturn;

        protected global::System.Web.UI.WebControls.Button btnFirstPage;

        protected global::System.Web.UI.WebControls.Button btnPageUp;

        protected global::System.Web.UI.WebControls.Button btnPageDown;

        protected global::System.Web.UI.WebControls.Button btnLastPage;
    }
}
