using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace NorvaNix.CommonControls.HelperClasses
{
    public class JsonDeserializer<T>
    {
        public static T DeserializeJsonFromUrl(string url)
        {
            using (var webClient = new WebClient())
            {
                // Network errors throw from here; only parse errors below give default.
                var rawData = webClient.DownloadData(url);
                // Bytes are decoded as UTF-8 whatever charset the server reports.
                var content = Encoding.UTF8.GetString(rawData);
                try
                {
                    return JsonConvert.DeserializeObject<T>(content);
                }
                catch (Exception)
                {
                    return default;
                }
            }
        }

        /// <summary>
        /// Unlike DeserializeJson, file and parse errors reach the caller.
        /// </summary>
        public static List<T> DeserializeJsonFromPathList(string path)
        {
            var rulesJson = File.ReadAllText(path);
            return JsonConvert.DeserializeObject<List<T>>(rulesJson);
        }

        public static T DeserializeJsonFromPath(string path)
        {
            var rulesJson = File.ReadAllText(path);
            return JsonConvert.DeserializeObject<T>(rulesJson);
        }
        public static T DeserializeJson(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch
            {
                // Any parse failure, null input included, gives default, null for reference types.
                return default;
            }

        }

        public static string Serialize(object json)
        {
            try
            {
                return JsonConvert.SerializeObject(json);
            }
            catch
            {
                // Callers get null instead of an exception when serializing fails.
                return null;
            }
        }

    }
}
