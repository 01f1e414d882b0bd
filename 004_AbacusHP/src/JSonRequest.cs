/*
 * Plain data holder for a request: an action name plus seven untyped string slots, each exposed
 * through a get/set property with no validation or conversion.
 */
namespace Abacus.HP
{
    /// <summary>
    /// A new instance has every field null, and nothing here gives Action or P1 through P7 any
    /// meaning.
    /// </summary>
    public class JSonRequest
    {
        /// <summary>
        /// Each property reads and writes its backing field directly, so the value that was set
        /// comes back unchanged, including null or empty strings.
        /// </summary>
        private string action;
        private string p1;
        private string p2;
        private string p3;
        private string p4;
        private string p5;
        private string p6;
        private string p7;

        public JSonRequest() { }

        public string Action
        {
            get { return action; }
            set { action = value; }
        }

        public string P1
        {
            get { return p1; }
            set { p1 = value; }
        }


        public string P2
        {
            get { return p2; }
            set { p2 = value; }
        }
        

        public string P3
        {
            get { return p3; }
            set { p3 = value; }
        }


        public string P4
        {
            get { return p4; }
            set { p4 = value; }
        }


        public string P5
        {
            get { return p5; }
            set { p5 = value; }
        }

        public string P6
        {
            get { return p6; }
            set { p6 = value; }
        }


        public string P7
        {
            get { return p7; }
            set { p7 = value; }
        }
    }
}
