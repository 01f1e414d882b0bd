// Stand-in for the Evritro cloud: what it knows, read from a JSON file at start and then kept in memory.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EvritroCloud
{
    /// <summary>The cloud's data: the site services' clients, the users, each customer's settings and the held jobs.</summary>
    public class CloudData
    {
        public List<Client> Clients { get; set; } = new List<Client>();
        public List<User> Users { get; set; } = new List<User>();
        public Dictionary<Guid, Customer> Customers { get; set; } = new Dictionary<Guid, Customer>();
        public List<HeldJob> Jobs { get; set; } = new List<HeldJob>();
    }

    /// <summary>An OAuth client (a customer's site service) and its secret.</summary>
    public class Client
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public Guid CustomerId { get; set; }
    }

    public class User
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public Guid CustomerId { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        /// <summary>The cards the user signs in with; a password sign-in that names a card registers it.</summary>
        public List<string> Cards { get; set; } = new List<string>();
    }

    /// <summary>A customer's Secure Pull Print settings, its panel themes by name, its printers' settings by asset id and its key.</summary>
    public class Customer
    {
        public JObject Settings { get; set; } = new JObject();
        public Dictionary<string, JObject> Themes { get; set; } = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<Guid, JObject> Printers { get; set; } = new Dictionary<Guid, JObject>();
        /// <summary>The public half (RSA key XML) of the customer key, which checks the signatures of its sites' connectors.</summary>
        public string PublicRsaKey { get; set; }
    }

    /// <summary>A print job held in the cloud for its owner until it is released or deleted.</summary>
    public class HeldJob
    {
        public string Identifier { get; set; } = Guid.NewGuid().ToString();
        public string DocumentName { get; set; }
        public string Owner { get; set; }
        public Guid CustomerId { get; set; }
        public int TotalPages { get; set; }
        public DateTime SubmittedTime { get; set; } = DateTime.UtcNow;
    }

    /// <summary>An access token the cloud issued: to a client for its customer, or to a user.</summary>
    public class IssuedToken
    {
        public string ClientId { get; set; }
        public User User { get; set; }
        public Guid CustomerId { get; set; }
        public DateTime Expires { get; set; }
    }
}
