/*
 * Maps each IPersistenceProvider call to one HTTP request on the type's resource address and reads
 * the JSON answer into T with System.Net.Http.Json. A 404 on GetById and an empty list from
 * GetByProperty both become null, as the interface asks; any other failing status throws an
 * HttpRequestException, from EnsureSuccessStatusCode or from GetFromJsonAsync.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.Extensions.Configuration;

namespace Raltetor.Src.Persistence
{
    /// <summary>
    /// Client of the app's REST backend at the "Backend:Url" setting, one resource per model type
    /// named after it: GET Person/5, GET Person?Name=anna, GET Person, POST Person, PUT Person/5,
    /// DELETE Person/5. A missing item answers 404.
    /// </summary>
    public class ApiPersistenceProvider<T> : IPersistenceProvider<T> where T : class
    {
        private readonly HttpClient client;
        private readonly string resource;

        public ApiPersistenceProvider(HttpClient client, IConfiguration configuration)
        {
            this.client = client;
            // The setting is joined as it stands, so it needs its trailing slash for the type name
            // to become its own path segment.
            resource = configuration["Backend:Url"] + typeof(T).Name;
        }

        public async Task<T?> GetById(int id)
        {
            HttpResponseMessage response = await client.GetAsync($"{resource}/{id}");
            // Checked before EnsureSuccessStatusCode, which would otherwise throw on the 404.
            if (response.StatusCode == HttpStatusCode.NotFound)
                return null;
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<T>();
        }

        public async Task<ICollection<T>?> GetByProperty(string name, string value)
        {
            // Only the value is escaped, so a value such as "a&b" stays one query parameter; the
            // property name goes in unescaped.
            List<T> items = (await client.GetFromJsonAsync<List<T>>($"{resource}?{name}={Uri.EscapeDataString(value)}"))!;
            // An empty answer turns into null, which callers replace with an empty list through
            // ??.
            return items.Count == 0 ? null : items;
        }

        public async Task<ICollection<T>> GetAll()
        {
            return (await client.GetFromJsonAsync<List<T>>(resource))!;
        }

        public async Task<T> Create(T item)
        {
            HttpResponseMessage response = await client.PostAsJsonAsync(resource, item);
            response.EnsureSuccessStatusCode();
            // The server's copy is returned because only it carries the id the store assigned.
            return (await response.Content.ReadFromJsonAsync<T>())!;
        }

        public async Task Update(int id, T item)
        {
            (await client.PutAsJsonAsync($"{resource}/{id}", item)).EnsureSuccessStatusCode();
        }

        public async Task Delete(int id)
        {
            (await client.DeleteAsync($"{resource}/{id}")).EnsureSuccessStatusCode();
        }
    }
}
