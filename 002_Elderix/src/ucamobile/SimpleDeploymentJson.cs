/*
 * Holds a host, user name and password, turns them into JSON with Newtonsoft.Json, and builds a
 * log line that shows the host but only the lengths of the other two. If serialization throws, the
 * exception is written to debug output and an empty string is returned instead.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Text;

namespace ucamobile
{
    class SimpleDeploymentJson
    {
        public SimpleDeploymentJson(string server, string user, string pwd)
        {
            host = server;
            username = user;
            password = pwd;
        }
        [DefaultValue(null)]
        public string host { get; set; }
        [DefaultValue(null)]
        public string username { get; set; }
        [DefaultValue(null)]
        public string password { get; set; }
        public string SerializeToJson()
        {
            string json = null;
            try
            {
                // Under default settings all three public properties are written by name, and a
                // null value appears as JSON null.
                json = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                json = null;
            }
            if (!String.IsNullOrEmpty(json))
            {
                UTF8Encoding utf8 = new UTF8Encoding();
                // The JSON is encoded and decoded as UTF-8, so any text round-trips unchanged.
                byte[] bytes = utf8.GetBytes(json);
                json = utf8.GetString(bytes);
            }
            // Callers never receive null, even after a failed serialization.
            return json ?? String.Empty;
        }
        public string Dump()
        {
            StringBuilder sb = new StringBuilder();
            // With host "srv", username "ab" and password null, the line is
            // "host:srv,username:2,password:null". An empty string also prints as null.
            sb.AppendFormat("host:{0},username:{1},password:{2}",
                            (host?.ToString() ?? "null"),
                            (!String.IsNullOrEmpty(username) ? username.Length.ToString() : "null"),
                            (!String.IsNullOrEmpty(password) ? password.Length.ToString() : "null"));
            return sb.ToString();
        }
    }
}
