// A plain stand-in for the game's server: the proxy's HTTP calls. Bodies both ways are encoded with
// Global.DefaultEncryptNCompress, as the client's HttpRequest does; a plain JSON body is accepted too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using SelleRia.Common;

namespace StubServer;

public class ProxyService
{
    readonly DataTables tables;
    public int Port;

    public ProxyService(DataTables tables)
    {
        this.tables = tables;
    }

    /// <summary>
    /// DataPatch while the client's newest table version is older than the data folder's, or
    /// fewer tables than the folder holds have it; otherwise where to open the socket (this same
    /// port). A client holding a newer version is let in, so it cannot loop on patches it skips.
    /// </summary>
    public async Task FindServer(HttpContext context)
    {
        var json = await ReadBody(context);
        var req = new FindServerRequest();
        MiniJsonConvert.Deserialize_FindServerRequest(ref req, json);

        var notify = new FindServerNotify();
        if (req.DataPatchVersion < tables.Version || (req.DataPatchVersion == tables.Version && req.DataPatchMatchCount < tables.Files.Count))
        {
            notify.ResultType = FindServerResultType.DataPatch;
            foreach (var file in tables.Files)
                notify.DataPatchs.Add(new DataPatchVersionData { Name = file.Name, Version = tables.Version, Size = file.Size });
        }
        else
        {
            notify.ResultType = FindServerResultType.ServerEnter;
            notify.IP = "127.0.0.1";
            notify.Port = Port;
        }
        Console.WriteLine("http FindServer store={0} data={1}/{2} -> {3}", req.StoreType, req.DataPatchVersion, req.DataPatchMatchCount, notify.ResultType);

        var answer = new Dictionary<string, object>();
        MiniJsonConvert.Serialize_FindServerNotify(notify, ref answer);
        await WriteBody(context, answer);
    }

    /// <summary>
    /// The requested tables in request order, each compressed; an unknown name fails the call.
    /// </summary>
    public async Task DataPatch(HttpContext context)
    {
        var json = await ReadBody(context);
        var req = new DataPatchRequest();
        MiniJsonConvert.Deserialize_DataPatchRequest(ref req, json);

        var notify = new DataPatchNotify();
        foreach (string name in req.TableNames ?? new List<string>())
        {
            TableFile file = tables.Find(name);
            if (file == null)
            {
                notify.ErrorCode = (int)ErrorType.DataPatch_NotFound_DataTable;
                notify.ErrorMessage = "no table " + name;
                notify.Datas.Clear();
                break;
            }
            notify.Datas.Add(new DataPatchData { XmlSerializeData = Compressor.Compress(file.Text), Version = tables.Version });
        }
        Console.WriteLine("http DataPatch {0} -> {1}", string.Join(",", req.TableNames ?? new List<string>()), notify.ErrorCode);

        var answer = new Dictionary<string, object>();
        MiniJsonConvert.Serialize_DataPatchNotify(notify, ref answer);
        await WriteBody(context, answer);
    }

    static async Task<Dictionary<string, object>> ReadBody(HttpContext context)
    {
        string body;
        using (var reader = new StreamReader(context.Request.Body))
            body = (await reader.ReadToEndAsync()).Trim();
        if (!body.StartsWith("{"))
            body = Global.DefaultDecryptNDeCompress(body);
        return (Dictionary<string, object>)MiniJSON.Json.Deserialize(body) ?? new Dictionary<string, object>();
    }

    static async Task WriteBody(HttpContext context, Dictionary<string, object> json)
    {
        context.Response.ContentType = "text/plain; charset=utf-8";
        await context.Response.WriteAsync(Global.DefaultEncryptNCompress(MiniJSON.Json.Serialize(json)));
    }
}
