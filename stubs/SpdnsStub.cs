// Stand-in for the SPDNS update server: <prefix> <user> <pass> <hostname>...
using System;
using System.IO;
using System.Linq;
using System.Net;

class SpdnsStub
{
    static void Main(string[] args)
    {
        var hosts = args.Skip(3).ToDictionary(host => host, host => "");
        var listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        Console.WriteLine("Listening on " + args[0]);

        while (true)
        {
            var context = listener.GetContext();
            var query = context.Request.QueryString;
            string hostname = query["hostname"] ?? "", ip = query["myip"], answer = "";

            if (context.Request.Url.AbsolutePath != "/nic/update")
                context.Response.StatusCode = 404;
            else if (query["user"] != args[1] || query["pass"] != args[2])
                answer = "badauth";
            else if (!hosts.TryGetValue(hostname, out var held))
                answer = "nohost";
            else if (held == ip)
                answer = "nochg " + ip;
            else
            {
                hosts[hostname] = ip;
                answer = "good " + ip;
            }

            using (var writer = new StreamWriter(context.Response.OutputStream))
                writer.Write(answer);
        }
    }
}
