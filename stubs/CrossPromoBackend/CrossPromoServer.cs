// Stands in for the publisher's cross-promotion web service behind the game's RestAPI (its routes,
// such as the catalogue of promoted games, and the files it hosts, such as banner images).
// In-process: nothing leaves the machine. It has no content of its own: it answers an address
// with what was put there (Put), or 404, and keeps every address it was asked for.
using System.Collections.Generic;
using System.Text;

namespace CrossPromoBackend
{
    public class CrossPromoResponse
    {
        public int StatusCode;
        public byte[] Data;

        /// <summary>The body read as UTF-8 text (null when there is none).</summary>
        public string Text
        {
            get { return Data == null ? null : Encoding.UTF8.GetString(Data); }
        }
    }

    public static class CrossPromoServer
    {
        private static readonly Dictionary<string, byte[]> s_content = new Dictionary<string, byte[]>();
        private static readonly List<string> s_requests = new List<string>();

        /// <summary>Publishes text (such as JSON) at an address.</summary>
        public static void Put(string url, string text)
        {
            Put(url, Encoding.UTF8.GetBytes(text));
        }

        /// <summary>Publishes a file at an address.</summary>
        public static void Put(string url, byte[] data)
        {
            s_content[url] = (byte[])data.Clone();
        }

        /// <summary>Answers what was put at the address (200), or 404.</summary>
        public static CrossPromoResponse Get(string url)
        {
            s_requests.Add(url);
            byte[] data;
            if (url != null && s_content.TryGetValue(url, out data))
            {
                return new CrossPromoResponse { StatusCode = 200, Data = (byte[])data.Clone() };
            }
            return new CrossPromoResponse { StatusCode = 404 };
        }

        /// <summary>The addresses asked for, in order.</summary>
        public static List<string> Requests
        {
            get { return new List<string>(s_requests); }
        }

        /// <summary>Forgets all content and requests.</summary>
        public static void Reset()
        {
            s_content.Clear();
            s_requests.Clear();
        }
    }
}
