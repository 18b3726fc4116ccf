namespace SelleRia.Client
{
    /// <summary>
    /// ProxyClient's steps. NextStep goes to the next member, so the order is the flow: the
    /// resource patch, the data patch, FindServer again (to connect after patching), Connect.
    /// </summary>
    public enum ProxyState
    {
        None,
        ResourcePatchStart,
        ResourcePatch,
        ResourcePatchEnd,
        DataPatchStart,
        DataPatch,
        DataPatchEnd,
        FindServer,
        Connect,
    }

    /// <summary>
    /// None: POST of a JSON body; DataDownload: POST, reply buffered; FileDownload: GET into a
    /// file.
    /// </summary>
    public enum HttpRequestType
    {
        None,
        DataDownload,
        FileDownload,
    }
}
