// A plain stand-in for the game's server: one port on 127.0.0.1 serves POST /FindServer.aspx,
// POST /DataPatch.aspx and the game's WebSocket at "/".
using System;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace StubServer;

public static class Program
{
    /// <summary>
    /// Arguments: [port (0 = any free one)] [data folder]. The data folder may also come from
    /// SERVER_DATA_PATH; by default it is GooglePlayGames/Data above the program or the
    /// current folder.
    /// </summary>
    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 0;
        string dataPath = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("SERVER_DATA_PATH");
        if (string.IsNullOrEmpty(dataPath))
            dataPath = FindDataFolder();
        if (dataPath == null || !Directory.Exists(dataPath))
        {
            Console.Error.WriteLine("data folder not found: " + dataPath);
            return 1;
        }

        var tables = new DataTables(dataPath);
        Console.WriteLine("data {0}: {1} tables, version {2}", Path.GetFullPath(dataPath), tables.Files.Count, tables.Version);

        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = new string[0], ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls("http://127.0.0.1:" + port);
        var app = builder.Build();

        var proxy = new ProxyService(tables);
        var game = new GameServer(tables);

        app.UseWebSockets();
        app.MapPost("/FindServer.aspx", async context => await proxy.FindServer(context));
        app.MapPost("/DataPatch.aspx", async context => await proxy.DataPatch(context));
        app.Map("/", async context =>
        {
            if (!context.WebSockets.IsWebSocketRequest)
            {
                context.Response.StatusCode = 400;
                return;
            }
            WebSocket socket = await context.WebSockets.AcceptWebSocketAsync();
            await game.Serve(socket);
        });

        app.Start();
        var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        proxy.Port = new Uri(address).Port;
        Console.WriteLine("listening on http://127.0.0.1:" + proxy.Port);
        app.WaitForShutdown();
        return 0;
    }

    static string FindDataFolder()
    {
        foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
        {
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "GooglePlayGames", "Data");
                if (Directory.Exists(candidate))
                    return candidate;
            }
        }
        return null;
    }
}
