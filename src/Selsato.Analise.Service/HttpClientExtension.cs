/*
 * Builds HttpClient instances bound to a base URL that ask for XML, and adds blocking helpers on
 * top of them. GetString waits on GetStringAsync, and GetObjectFromXml passes that text to an
 * XmlSerializer that expects an array of T under a root element named "list".
 * AmbienteService.GetAmbientesRemotos uses the client and both helpers.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;
using System.Net.Cache;

namespace Selsato.Analise
{
    public static class HttpClientExtension
    {
        public static HttpClient CreateClient(string baseUrl)
        {
            // With CacheIfAvailable, a response already in the local request cache can be returned
            // without going to the server.
            var cache = new HttpRequestCachePolicy(HttpRequestCacheLevel.CacheIfAvailable);

            var webRequestHandler = new WebRequestHandler();
            webRequestHandler.CachePolicy = cache;
            var client = new HttpClient(webRequestHandler);

            client.BaseAddress = new Uri(baseUrl);
            client.DefaultRequestHeaders.Accept.Clear();
            // XML is requested, as GetObjectFromXml parses the reply as XML.
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/xml"));

            return client;
        }

        public static string GetString(this HttpClient client, string requestUri)
        {
            Task<string> retorno = client.GetStringAsync(requestUri);

            // Wait blocks the calling thread, and a failed request surfaces as an
            // AggregateException wrapping the HTTP error.
            retorno.Wait();

            return retorno.Result;
        }

        public static T[] GetObjectFromXml<T>(this HttpClient client, string requestUri)
        {
            string retornoString = client.GetString(requestUri);

            XmlSerializer serializer = new XmlSerializer(typeof(T[]), new XmlRootAttribute("list"));
            using (TextReader reader = new StringReader(retornoString))
            {
                return (T[])serializer.Deserialize(reader);
            }
        }

        private class JsonData<T>
        {
            public T data { get; set; }
        }
    }
}
