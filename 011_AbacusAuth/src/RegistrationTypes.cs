using System;
using Abacus.Security.AbacusProxyServer;

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.obrefen.com/webservices/office/cuiregistration/1")]
public enum ApplicationType
{
    xeSERVICE,
    xeACCOUNTING,
    xeAUTHORIZATION,
    xeAUTHENTICATION,
}

[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void DeleteRegistrationCompletedEventHandler(object sender, DeleteRegistrationCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void GetInterfaceVersionCompletedEventHandler(object sender, GetInterfaceVersionCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void GetRegistrationCompletedEventHandler(object sender, GetRegistrationCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void ListRegistrationsCompletedEventHandler(object sender, ListRegistrationsCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void PutRegistrationCompletedEventHandler(object sender, PutRegistrationCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void UpdateRegistrationCompletedEventHandler(object sender, UpdateRegistrationCompletedEventArgs e);
