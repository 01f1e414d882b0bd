// Stand-in for IIS 7's configuration API (Microsoft.Web.Administration), which is not served and has
// no IIS to act on here: a plain in-memory server with one site ("Default Web Site"), its
// applications and the application pools, as 069's IisManage uses them. Nothing is saved; each
// ServerManager starts from the default site.
using System;
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public class ConfigurationAttribute
    {
        public object Value { get; set; }
    }

    public class ConfigurationAttributeCollection
    {
        private readonly Dictionary<string, ConfigurationAttribute> items = new Dictionary<string, ConfigurationAttribute>();

        public ConfigurationAttribute this[string name]
        {
            get
            {
                ConfigurationAttribute a;
                if (!items.TryGetValue(name, out a))
                    items[name] = a = new ConfigurationAttribute();
                return a;
            }
        }
    }

    public class ConfigurationElement
    {
        public ConfigurationElement()
        {
            Attributes = new ConfigurationAttributeCollection();
        }

        public ConfigurationAttributeCollection Attributes { get; private set; }
    }

    public class ApplicationPool : ConfigurationElement
    {
        public string Name { get; set; }
    }

    public class ApplicationPoolCollection : List<ApplicationPool>
    {
        public ApplicationPool this[string name]
        {
            get { return Find(p => p.Name == name); }
        }

        public ApplicationPool Add(string name)
        {
            ApplicationPool pool = new ApplicationPool { Name = name };
            Add(pool);
            return pool;
        }
    }

    public class Application : ConfigurationElement
    {
        public string Path { get; set; }
        public string PhysicalPath { get; set; }
    }

    public class ApplicationCollection : List<Application>
    {
        public Application this[string path]
        {
            get { return Find(a => a.Path == path); }
        }

        public Application Add(string path, string physicalPath)
        {
            if (this[path] != null)
                throw new InvalidOperationException("An application with the path '" + path + "' already exists.");
            Application app = new Application { Path = path, PhysicalPath = physicalPath };
            Add(app);
            return app;
        }
    }

    public class Site : ConfigurationElement
    {
        public Site()
        {
            Applications = new ApplicationCollection();
        }

        public string Name { get; set; }
        public ApplicationCollection Applications { get; private set; }
        public bool Started { get; private set; }

        /// <summary>
        /// Only sets Started; in Microsoft.Web.Administration, Start returns the site's ObjectState
        /// and asks IIS to start serving the site.
        /// </summary>
        public void Start()
        {
            Started = true;
        }
    }

    public class SiteCollection : List<Site>
    {
        public Site this[string name]
        {
            get { return Find(s => s.Name == name); }
        }
    }

    public class ServerManager : IDisposable
    {
        public ServerManager()
        {
            ApplicationPools = new ApplicationPoolCollection();
            Sites = new SiteCollection { new Site { Name = "Default Web Site" } };
        }

        public ApplicationPoolCollection ApplicationPools { get; private set; }
        public SiteCollection Sites { get; private set; }

        public void CommitChanges()
        {
        }

        public void Dispose()
        {
        }
    }
}
