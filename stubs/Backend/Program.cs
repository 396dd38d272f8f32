// Backend stand-in: a small replacement for the app's REST backend and chat server, which cannot
// be had here. It listens on this machine at the addresses in the app's appsettings.json and
// keeps what it is given in memory while it runs.
using Raltetor.Backend;

WebApplication backend = BackendServer.Build(args);
backend.Run();
