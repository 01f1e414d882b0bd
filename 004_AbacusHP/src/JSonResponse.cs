/*
 * Plain result holder that pairs a success flag, false by default, with a message string that
 * starts as null.
 */
namespace Abacus.HP
{
    public class JSonResponse
    {
        private bool success;
        private string message;

        public  JSonResponse() {}

        public bool Success
        {
            get { return success; }
            set { success = value; }
        }


        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }

}
