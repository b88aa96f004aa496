/*
 * Connects to a Couchbase cluster, authenticates, opens one bucket, reads a single document by key
 * and prints its content or a placeholder. The server URI comes from the first command-line
 * argument, or a fixed default when none is given.
 */
using Couchbase;
using Couchbase.Authentication;
using Couchbase.Configuration.Client;
using System;
using System.Collections.Generic;

namespace ConsoleApp
{
    class Program
    {
        static void Main(string[] args)
        {
            var clusterConfiguration = new ClientConfiguration
            {
                Servers = new List<Uri> { new Uri(args.Length > 0 ? args[0] : "http://172.23.123.244") },
            };

            var cluster = new Cluster(clusterConfiguration);

            var pwa = new PasswordAuthenticator("datawriter", "password");
            // Credentials are set on the cluster before the bucket is opened, so the open uses
            // them.
            cluster.Authenticate(pwa);
            var bucket = cluster.OpenBucket("default");

            //get the document back from Couchbase
            var getKey = "key";
            var getResult = bucket.GetDocument<dynamic>(getKey);
            Console.Write("ResultGet:");
            Console.WriteLine(getResult.Success ? getResult.Document.Content : "<none>");

            // Keeps the console open until a key is pressed; passing true hides that key.
            Console.ReadKey(true);
        }
    }
}
