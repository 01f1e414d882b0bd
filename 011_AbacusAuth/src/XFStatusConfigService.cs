/*
 * Exposes a SOAP service implementing IStatusConfigServiceBinding. Each call wraps the incoming
 * stub request in a manager-side request type and forwards it to a shared StatusConfigManger. The
 * typed part of the manager's reply is then returned to the caller.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Abacus.Obrefen.Brilanix;
using Abacus.Obrefen.Brilanix.StatusConfigStub;
using Abacus.Obrefen.Brilanix.StatusConfig;

[WebService(Namespace = "http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class XFStatusConfigService : IStatusConfigServiceBinding {

    /// <summary>
    /// Created once per service instance and shared by both operations.
    /// </summary>
    private StatusConfigManger manager=new StatusConfigManger();

    public XFStatusConfigService () {

    }

    public Abacus.Obrefen.Brilanix.StatusConfigStub.GetDescriptionResponse GetDescription(GetDescription getDescription)
    {
        return manager.getDescirption(new GetDescirption(getDescription)).TypedGetDescriptionResponse;
    }

    public Abacus.Obrefen.Brilanix.StatusConfigStub.Object[] GetAttribute(Abacus.Obrefen.Brilanix.StatusConfigStub.Object[] getAttributes)
    {
        return manager.getAttribute(new GetAttribute(getAttributes)).TypedObjects;
    }

}
