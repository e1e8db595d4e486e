// Stand-in for ModernHttpClient: the native HTTP handler, here the platform's own HttpClientHandler.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
