// Stand-in for the Azure Mobile Apps client (Microsoft.Azure.Mobile.Client) and its backend, which are
// not served: only the members galbero calls. Each table is kept in memory for the run, shared by
// every client in the process, its rows serialized by their JsonProperty names; seed.json beside the
// assembly fills the tables at first use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices
{
    /// <summary>
    /// Keeps every table as a JSON row list in one static map keyed by the entity type's name,
    /// shared by all clients; each table object wraps that live list and locks it while reading or
    /// writing.
    /// </summary>
    public class MobileServiceClient
    {
        static readonly Dictionary<string, List<JObject>> tables = LoadSeed();

        /// <summary>
        /// Both arguments are ignored in this stub; the real client sends each table call over HTTP
        /// to mobileAppUri through the given handlers.
        /// </summary>
        public MobileServiceClient(string mobileAppUri, params HttpMessageHandler[] handlers)
        {
        }

        public IMobileServiceTable<T> GetTable<T>()
        {
            lock (tables)
            {
                if (!tables.TryGetValue(typeof(T).Name, out var rows))
                    tables[typeof(T).Name] = rows = new List<JObject>();
                return new MobileServiceTable<T>(rows);
            }
        }

        static Dictionary<string, List<JObject>> LoadSeed()
        {
            var path = Path.Combine(AppContext.BaseDirectory, "MobileServices.seed.json");
            var seeded = new Dictionary<string, List<JObject>>();
            if (File.Exists(path))
                foreach (var table in JObject.Parse(File.ReadAllText(path)).Properties())
                    seeded[table.Name] = table.Value.Children<JObject>().ToList();
            return seeded;
        }
    }

    public interface IMobileServiceTable<T>
    {
        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);
        Task InsertAsync(T instance);
        Task UpdateAsync(T instance);
    }

    public interface IMobileServiceTableQuery<T>
    {
        IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector);
        Task<IEnumerable<T>> ToEnumerableAsync();
    }

    public class MobileServiceInvalidOperationException : InvalidOperationException
    {
        public MobileServiceInvalidOperationException(string message) : base(message)
        {
        }
    }

    class MobileServiceTable<T> : IMobileServiceTable<T>
    {
        readonly List<JObject> rows;

        public MobileServiceTable(List<JObject> rows)
        {
            this.rows = rows;
        }

        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            var test = predicate.Compile();
            return new Query(() =>
            {
                lock (rows)
                    return rows.Select(r => r.ToObject<T>()).Where(item => Matches(test, item)).ToList();
            });
        }

        // A filter that meets a missing value (null.ToLower()) is false on the server, not an error.
        static bool Matches(Func<T, bool> test, T item)
        {
            try { return test(item); }
            catch (NullReferenceException) { return false; }
        }

        public Task InsertAsync(T instance)
        {
            var row = JObject.FromObject(instance);
            if (string.IsNullOrEmpty((string)row["id"]))
                row["id"] = Guid.NewGuid().ToString("N");
            // The backend stamps its system column createdAt on insert and keeps it on update.
            row["createdAt"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            lock (rows)
            {
                if (rows.Any(r => (string)r["id"] == (string)row["id"]))
                    throw new MobileServiceInvalidOperationException("Conflict: the id " + row["id"] + " is taken.");
                rows.Add(row);
            }
            Newtonsoft.Json.JsonConvert.PopulateObject(row.ToString(), instance);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The real client copies the server's reply back into instance; this stub leaves instance
        /// as it was given.
        /// </summary>
        public Task UpdateAsync(T instance)
        {
            var row = JObject.FromObject(instance);
            lock (rows)
            {
                var index = rows.FindIndex(r => (string)r["id"] == (string)row["id"]);
                if (index < 0)
                    throw new MobileServiceInvalidOperationException("Not Found: no row has the id " + row["id"] + ".");
                row["createdAt"] = rows[index]["createdAt"];
                rows[index] = row;
            }
            return Task.CompletedTask;
        }

        class Query : IMobileServiceTableQuery<T>
        {
            readonly Func<List<T>> run;

            public Query(Func<List<T>> run)
            {
                this.run = run;
            }

            public IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector)
            {
                var key = keySelector.Compile();
                return new Query(() => run().OrderByDescending(key).ToList());
            }

            public Task<IEnumerable<T>> ToEnumerableAsync()
            {
                return Task.FromResult<IEnumerable<T>>(run());
            }
        }
    }

    public static class CurrentPlatform
    {
        public static void Init()
        {
        }
    }
}

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    public interface IMobileServiceSyncTable<T> : IMobileServiceTable<T>
    {
    }
}
