/*
 * Splits an array of stub objects into parallel name and identifier arrays, where index i matches
 * objects[i].
 */
using System;
using Abacus.Obrefen.Brilanix.StatusConfigStub;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
    public class GetAttribute
    {
        private Abacus.Obrefen.Brilanix.StatusConfigStub.Object[] objects;
        private string[] names;
        private string[] identifier;

        /// <summary>
        /// A null array or a null element throws NullReferenceException here. The arrays are filled
        /// once, and Names and Identifiers hand out these same arrays, so a caller's writes change
        /// this instance.
        /// </summary>
        public GetAttribute(Abacus.Obrefen.Brilanix.StatusConfigStub.Object[] objects)
        {
            this.objects = objects;
            this.names = new string[objects.Length];
            this.identifier = new string[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                names[i] = objects[i].name;
                identifier[i] = objects[i].identifier;
            }
        }

        public int Count 
        {
            get { return objects.Length; }
        }

        public string[] Names 
        {
            get { return names; }
        }

        public string[] Identifiers
        {
            get { return identifier; }
        }
    }
}
