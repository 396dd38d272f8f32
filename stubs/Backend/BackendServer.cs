// Backend stand-in (see Program.cs): the REST part that ApiPersistenceProvider talks to.
using System.Text.Json.Nodes;

namespace Raltetor.Backend;

public static class BackendServer
{
    /// <summary>
    /// The REST stand-in at the app's "Backend:Url", with the chat stand-in at its "Chat:Port".
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Configuration.AddJsonFile(Path.Combine(AppContext.BaseDirectory, "raltetor.appsettings.json"));
        builder.WebHost.UseUrls(new Uri(builder.Configuration["Backend:Url"]!).GetLeftPart(UriPartial.Authority));

        WebApplication app = builder.Build();
        Store store = new Store();
        ChatServer chat = new ChatServer(store, int.Parse(app.Configuration["Chat:Port"]!));
        app.Lifetime.ApplicationStarted.Register(chat.Start);
        app.Lifetime.ApplicationStopping.Register(chat.Stop);

        RouteGroupBuilder api = app.MapGroup(new Uri(app.Configuration["Backend:Url"]!).AbsolutePath.TrimEnd('/'));
        api.MapGet("/{type}", (string type, HttpRequest request) =>
            Results.Json(store.Find(type, request.Query.ToDictionary(q => q.Key, q => q.Value.ToString()))));
        api.MapGet("/{type}/{id:int}", (string type, int id) =>
            store.Get(type, id) is JsonObject item ? Results.Json(item) : Results.NotFound());
        api.MapPost("/{type}", async (string type, HttpRequest request) =>
        {
            JsonObject? created = store.Create(type, await ReadItem(request));
            return created == null ? Results.Conflict() : Results.Json(created, statusCode: 201);
        });
        api.MapPut("/{type}/{id:int}", async (string type, int id, HttpRequest request) =>
            store.Update(type, id, await ReadItem(request)) ? Results.NoContent() : Results.NotFound());
        api.MapDelete("/{type}/{id:int}", (string type, int id) =>
            store.Delete(type, id) ? Results.NoContent() : Results.NotFound());
        return app;
    }

    static async Task<JsonObject> ReadItem(HttpRequest request)
    {
        using StreamReader body = new StreamReader(request.Body);
        return Store.Parse(await body.ReadToEndAsync());
    }
}
