/*
 * Exposes the object name of a stub GetDescription request; reading Name throws
 * NullReferenceException when that Object is null.
 */
using System;
using Abacus.Obrefen.Brilanix.StatusConfigStub;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
    public class GetDescirption
    {
        private Abacus.Obrefen.Brilanix.StatusConfigStub.GetDescription typedGetDescription;

        public GetDescirption(Abacus.Obrefen.Brilanix.StatusConfigStub.GetDescription typedGetDescription) 
        {
            this.typedGetDescription = typedGetDescription;
        }

        public string Name
        {
            get { return typedGetDescription.Object.name; }
        }
    }
}
