namespace ASP
{
    /// <summary>
    /// The application class that the ASP.NET compiler writes for a site whose root holds Global.asax
    /// (Inherits AbacusAuth.Global); the pages' ApplicationInstance properties are typed with it.
    /// </summary>
    public class global_asax : AbacusAuth.Global
    {
    }
}
