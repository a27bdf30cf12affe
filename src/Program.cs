using System;
using System.Linq;
using System.Net;
using System.IO;

namespace HTTP_R_SPDNS
{
    class Program
    {
        static void Main(string[] args)
        {
            //Get Startargumenets
            Console.Title = "SPDNS Updater by Jan Beispiel.";

            string[] cmdLine = Environment.GetCommandLineArgs();


            if (cmdLine.Length >= 5)
            {
                //Write Message in Website-Strings
                string messege = (Environment.GetEnvironmentVariable("SPDNS_SERVER") ?? "https://www.spdns.de") + "/nic/update?hostname=<HOSTNAME>&myip=<IP>&user=<USER>&pass=<PASS>";

                //Get Variables from Startarguments
                string hostname = cmdLine[1].ToString();
                string ip = cmdLine[2].ToString();
                string user = cmdLine[3].ToString();
                string pass = cmdLine[4].ToString();

                string optSable = "leer";
                try
                {
                    optSable = cmdLine[5].ToString();
                }catch{}

                //Replace Variables in Website-String
                string url1 = messege.Replace("<HOSTNAME>",hostname);
                string url2 = url1.Replace("<IP>", ip);
                string url3 = url2.Replace("<USER>", user);
                string url = url3.Replace("<PASS>", pass);

                //Send HTTP-Request                
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
                WebRequest wrGetURL;
                wrGetURL = WebRequest.Create(url);

                Stream objStream;
                objStream = wrGetURL.GetResponse().GetResponseStream();

                StreamReader objReader = new StreamReader(objStream);

                string sLine = "";
                int i = 0;

                while (sLine != null)
                {
                    i++;
                    sLine = objReader.ReadLine();

                    if (sLine != null)
                        Console.WriteLine("{0}:{1}", i, sLine);


                    if (optSable == "verbose")
                    {
                        Console.ReadLine();
                        Console.WriteLine("SPDNS Updater by Jan Beispiel, Weitergabe ohne erlaubnis verboten!!");
                    }
                }


                
            }
            else
            {
                Console.WriteLine("Zu wenig Argumente! Bitte geben sie als Startparameter den Hostname, IP, User und das Passwort an!");
                Console.ReadLine();
            }
        }
    }
}
