/*
 * Checks that email.sendMail delivers an HTML mail through the host set on an email instance. It
 * runs a minimal SMTP server on loopback port 25251 in a background task and asserts on the lines
 * that server received. After the listener stops, a second send must report failure with false.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace evleren.Tests
{
    public class MailTests
    {
        [Fact]
        public async Task SendMail_DeliversHtmlMailThroughTheSetHost()
        {
            // The send is expected to connect to this port on the host given below.
            var listener = new TcpListener(IPAddress.Loopback, 25251);
            listener.Start();
            // Receive blocks in AcceptTcpClient on a pool thread until sendMail connects.
            Task<string> received = Task.Run(() => Receive(listener));
            var mail = new evleren.sk.email { strHost = "127.0.0.1", strAccount = "site", strPwd = "secret", strFrom = "site@example.com" };

            Assert.True(evleren.sk.email.sendMail("to@example.com", "Order 42", "<b>你好</b>"));
            string data = await received;
            listener.Stop();

            Assert.Contains("RCPT TO:<to@example.com>", data);
            Assert.Contains("Subject: Order 42", data);
            Assert.Contains("text/html", data);
            // The HTML body is expected as base64 of its UTF-8 bytes, so the Chinese text
            // survives.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("<b>你好</b>")), data);
            // The listener is stopped by now, so nothing answers and sendMail must return false
            // rather than throw.
            Assert.False(evleren.sk.email.sendMail("to@example.com", "Order 43", "<b>nobody listens</b>"));
        }

        // A minimal SMTP server: answers each command and returns what the client sent.
        private static string Receive(TcpListener listener)
        {
            // Every line is logged, commands and message lines alike. It serves one connection and
            // returns when the client sends QUIT or closes the stream.
            var log = new StringBuilder();
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                writer.WriteLine("220 localhost");
                bool inData = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    log.AppendLine(line);
                    if (inData)
                    {
                        // Inside DATA only the lone dot that ends the message gets an answer.
                        if (line == ".") { inData = false; writer.WriteLine("250 OK"); }
                        continue;
                    }
                    // Any verb other than DATA and QUIT is answered 250 OK.
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "DATA") { inData = true; writer.WriteLine("354 go on"); }
                    else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 OK");
                }
            }
            return log.ToString();
        }
    }
}
