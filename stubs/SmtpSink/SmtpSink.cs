// Stand-in for an SMTP server (the host of PelreVik's visitor QR-code mail, Parameter group 17 SmtpServer/
// SmtpPort): accepts each message on 127.0.0.1 and keeps it (sender, recipients, raw DATA text) in
// Messages; run alone it also writes each message to a .eml file in the current folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    public class SmtpSink : IDisposable
    {
        public class Message
        {
            public string From = "";
            public List<string> To = new List<string>();
            public string Data = "";
        }

        private readonly TcpListener listener;
        public readonly List<Message> Messages = new List<Message>();
        public event Action<Message> Received;
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>Port 0 takes a free port; Port tells which.</summary>
        public SmtpSink(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try { while (true) { TcpClient c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream ns = client.GetStream())
            using (StreamReader r = new StreamReader(ns, Encoding.ASCII))
            using (StreamWriter w = new StreamWriter(ns, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                w.WriteLine("220 localhost SMTP sink");
                Message m = new Message();
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    if (cmd == "EHLO") { w.WriteLine("250-localhost"); w.WriteLine("250 AUTH LOGIN PLAIN"); }
                    else if (cmd == "HELO") w.WriteLine("250 localhost");
                    else if (cmd == "AUTH")
                    {
                        // Any account is taken: LOGIN asks for the user and the password, PLAIN may
                        // bring them on the same line or on the next one.
                        string[] p = line.Split(' ');
                        string mech = p.Length > 1 ? p[1].ToUpperInvariant() : "";
                        if (mech == "LOGIN")
                        {
                            if (p.Length < 3) { w.WriteLine("334 VXNlcm5hbWU6"); r.ReadLine(); }
                            w.WriteLine("334 UGFzc3dvcmQ6"); r.ReadLine();
                        }
                        else if (mech == "PLAIN" && p.Length < 3) { w.WriteLine("334 "); r.ReadLine(); }
                        w.WriteLine("235 accepted");
                    }
                    else if (cmd == "MAIL") { m = new Message { From = Address(line) }; w.WriteLine("250 OK"); }
                    else if (cmd == "RCPT") { m.To.Add(Address(line)); w.WriteLine("250 OK"); }
                    else if (cmd == "DATA")
                    {
                        w.WriteLine("354 end with <CRLF>.<CRLF>");
                        StringBuilder sb = new StringBuilder();
                        while ((line = r.ReadLine()) != null && line != ".")
                            sb.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                        m.Data = sb.ToString();
                        lock (Messages) Messages.Add(m);
                        if (Received != null) Received(m);
                        w.WriteLine("250 OK kept");
                    }
                    else if (cmd == "QUIT") { w.WriteLine("221 bye"); break; }
                    else w.WriteLine("250 OK");
                }
            }
        }

        private static string Address(string line)
        {
            int a = line.IndexOf('<'), b = line.IndexOf('>');
            return a >= 0 && b > a ? line.Substring(a + 1, b - a - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        static void Main(string[] args)
        {
            SmtpSink sink = new SmtpSink(args.Length > 0 ? int.Parse(args[0]) : 25);
            int n = 0;
            sink.Received += m => File.WriteAllText("mail" + Interlocked.Increment(ref n) + ".eml", m.Data);
            sink.Start();
            Console.WriteLine("SMTP sink on 127.0.0.1:" + sink.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
