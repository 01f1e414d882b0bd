/*
 * Lists the CLR-to-contract namespace mappings that the assembly holding OXPd.Common.WebResource
 * declares, one mapping per line in WsdlLabel.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OXPd.Common;

public partial class HPInstall : System.Web.UI.Page
{
  protected void Page_Load(object sender, EventArgs e)
  {
    // Responses are not cached, so each request rebuilds the list.
    HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);

    Assembly assembly = Assembly.GetAssembly( typeof( OXPd.Common.WebResource ) );
    ContractNamespaceAttribute[] attrs = assembly.GetCustomAttributes( typeof( ContractNamespaceAttribute ), false ) as ContractNamespaceAttribute[];
    // Cleared first so entries are not appended to earlier text; appending to a null string starts
    // from empty.
    this.WsdlLabel.Text = null;
    foreach ( ContractNamespaceAttribute attr in attrs ) this.WsdlLabel.Text += attr.ClrNamespace + "=" + attr.ContractNamespace + "<br>";
  }
}
