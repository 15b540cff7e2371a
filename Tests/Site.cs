using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Tests
{
    /// <summary>
    /// A person's browser on one of the started sites: keeps cookies, posts forms back with their
    /// hidden ASP.NET fields.
    /// </summary>
    public class Site
    {
        public const string Web = "http://127.0.0.1:8080";
        public const string Admin = "http://127.0.0.1:8081";
        const string Db = "Server=127.0.0.1;Port=3307;Database=tutoring;User ID=tutoring;Password=tutoring;CharSet=utf8mb4";

        readonly HttpClient client;
        public readonly CookieContainer Cookies = new CookieContainer();
        public string Html;

        public Site(string baseUrl)
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new System.Uri(baseUrl) };
        }

        public string Get(string path)
        {
            return Html = client.GetStringAsync(path).Result;
        }

        public string Post(string path, IDictionary<string, string> fields)
        {
            return Html = client.PostAsync(path, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts the page last read back to itself with its hidden fields and the given ones.</summary>
        public string PostBack(string path, IDictionary<string, string> fields, string fileField = null, byte[] file = null)
        {
            var all = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]+)\"");
                var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                if (name.Success) all[name.Groups[1].Value] = WebUtility.HtmlDecode(value.Groups[1].Value);
            }
            foreach (var f in fields) all[f.Key] = f.Value;
            if (file == null) return Post(path, all);
            var content = new MultipartFormDataContent();
            foreach (var f in all) content.Add(new StringContent(f.Value), f.Key);
            content.Add(new ByteArrayContent(file), fileField, "photo.jpg");
            return Html = client.PostAsync(path, content).Result.Content.ReadAsStringAsync().Result;
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var c = new MySqlConnection(Db))
            {
                c.Open();
                var cmd = new MySqlCommand(sql, c);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
