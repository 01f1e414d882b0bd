/*
 * Wraps an object-list element and turns each sc:Object match from the base class's getNodes into
 * a stub object or a stub object information, keeping the order getNodes returns.
 */
using System;
using System.Xml;
using Abacus.Obrefen.Brilanix.StatusConfigStub;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
    public class ObjectList : StatusConfigXMLDataAgent
    {
        const string objectXpathExp = "sc:Object";

        public ObjectList(XmlElement element) : base(element) {}

        /// <summary>
        /// ObjectInformation and Object below resolve to this namespace's own wrappers, which take
        /// precedence over the same-named stub types from the using directive. Both properties run
        /// the query again on every read and build new arrays; nothing is cached.
        /// </summary>
        public Abacus.Obrefen.Brilanix.StatusConfigStub.ObjectInformation[] TypedObjectInformations 
        {
            get 
            {
                XmlElement[] objects = getNodes(objectXpathExp);
                Abacus.Obrefen.Brilanix.StatusConfigStub.ObjectInformation[] objectInformations = new Abacus.Obrefen.Brilanix.StatusConfigStub.ObjectInformation[objects.Length];
                for (int i = 0; i < objects.Length; i++)
                {
                    objectInformations[i] = new ObjectInformation(objects[i]).TypedObjectInformation;
                }
                return objectInformations;
            }
        }

        public Abacus.Obrefen.Brilanix.StatusConfigStub.Object[] TypedObjects
        {
            get 
            {
                XmlElement[] objects = getNodes(objectXpathExp);
                Abacus.Obrefen.Brilanix.StatusConfigStub.Object[] objectsTyped = new Abacus.Obrefen.Brilanix.StatusConfigStub.Object[objects.Length];
                for (int i = 0; i < objects.Length; i++)
                {
                    objectsTyped[i] = new Object(objects[i]).TypedObject;
                }
                return objectsTyped;
            }
        }
    }
}
