using VelveTia.Entity;

namespace VelveTia.SolvimexMDS
{
    public partial class MainPage
    {
        /// <summary>The user the main page shows: the page's logged-in user (from ?userId= or the session).</summary>
        protected UsersEntity btInfo
        {
            get { return user; }
            set { user = value; }
        }
    }
}
