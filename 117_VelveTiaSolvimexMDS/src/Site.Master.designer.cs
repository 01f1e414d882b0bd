namespace VelveTia.SolvimexMDS
{
    public partial class Site
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink mfp_style;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderTitle;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderMessage;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderFunction;
    }
}
