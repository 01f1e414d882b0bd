/*
 * Holds StatusConfig Object wrappers and converts them to stub objects on request.
 */
using System;
using Abacus.Obrefen.Brilanix.StatusConfigStub;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
    public class GetAttributeResponse
    {
        private Abacus.Obrefen.Brilanix.StatusConfig.Object[] objects;

        public GetAttributeResponse(Abacus.Obrefen.Brilanix.StatusConfig.Object[] objects)
        {
            this.objects = objects;
        }

        /// <summary>
        /// Each read builds a new array of the same length and order, taking each wrapper's
        /// TypedObject; an empty wrapper array gives an empty result.
        /// </summary>
        public Abacus.Obrefen.Brilanix.StatusConfigStub.Object[] TypedObjects 
        {
            get 
            { 
                Abacus.Obrefen.Brilanix.StatusConfigStub.Object[] objects = new Abacus.Obrefen.Brilanix.StatusConfigStub.Object[this.objects.Length];
                for (int i = 0; i < this.objects.Length; i++)
                {
                    objects[i] = this.objects[i].TypedObject;
                }
                return objects; 
            }
        }
    }
}
