/*
 * Helpers over LitJson: IsJson reports whether a full parse succeeds, and ConvertStringToJson
 * parses the text and writes the tree back out with pretty printing.
 */
using System;
using LitJson;

namespace IxleniaPlugins.Ixlenia.RemoteConfig
{
    public static class JsonSplit
    {
        public static bool IsJson(string json)
        {
            try
            {
                JsonMapper.ToObject(json);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the json text indented, one member per line.
        /// </summary>
        public static string ConvertStringToJson(string json)
        {
            JsonWriter writer = new JsonWriter();
            writer.PrettyPrint = true;
            // Throws on text that IsJson would reject, so calling IsJson first avoids the
            // exception.
            JsonMapper.ToObject(json).ToJson(writer);
            return writer.ToString();
        }
    }
}
