/*
 * Sends a message through Sistema.EnviarMail to a one-session SMTP responder on a loopback port,
 * then checks the recorded transcript for the sender, every recipient, the subject and the
 * attachment's file name. The responder runs on its own thread because the send call on the test
 * thread waits for the server's replies.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace FacturaElectronica.Tests
{
    public class MailTests
    {
        /// <summary>
        /// Answers one SMTP session on 127.0.0.1 with the few replies a client needs and keeps
        /// everything the client sent.
        /// </summary>
        private static string Recibir(TcpListener Servidor)
        {
            StringBuilder Recibido = new StringBuilder();
            using (TcpClient Cliente = Servidor.AcceptTcpClient())
            using (NetworkStream Flujo = Cliente.GetStream())
            {
                StreamReader Lector = new StreamReader(Flujo, Encoding.ASCII);
                StreamWriter Escritor = new StreamWriter(Flujo, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                // The client waits for this 220 greeting before it sends its first command.
                Escritor.WriteLine("220 localhost");
                bool EnDatos = false;
                string Linea;
                while ((Linea = Lector.ReadLine()) != null)
                {
                    // Every line is kept, message body included, which is where the subject header
                    // and the attachment name turn up.
                    Recibido.AppendLine(Linea);
                    if (EnDatos)
                    {
                        // A line holding only a dot ends the message body; the body lines before
                        // it get no reply.
                        if (Linea == ".")
                        {
                            EnDatos = false;
                            Escritor.WriteLine("250 OK");
                        }
                    }
                    else if (Linea.StartsWith("DATA"))
                    {
                        EnDatos = true;
                        Escritor.WriteLine("354 Go ahead");
                    }
                    else if (Linea.StartsWith("QUIT"))
                    {
                        Escritor.WriteLine("221 Bye");
                        break;
                    }
                    else
                    {
                        // Every other command, such as EHLO, MAIL FROM and RCPT TO, is accepted
                        // with 250.
                        Escritor.WriteLine("250 OK");
                    }
                }
            }
            return Recibido.ToString();
        }

        [Fact]
        public void EnviarMail_LlegaAlServidorConDestinatariosYAdjunto()
        {
            string Carpeta = Exportacion.Preparar();
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the send call.
            TcpListener Servidor = new TcpListener(IPAddress.Loopback, 0);
            Servidor.Start();
            string Recibido = null;
            Thread Hilo = new Thread(() => Recibido = Recibir(Servidor));
            Hilo.Start();

            Sistema.getInstancia.EnviarMail("facturacion@despachos.test", "clave", "Despachos del Sur",
                new List<string> { "cliente@importadora.test", "pagos@importadora.test" }, new List<string> { "archivo@despachos.test" },
                "Recibo 4513", "Adjuntamos el recibo.", ((IPEndPoint)Servidor.LocalEndpoint).Port, "127.0.0.1", false,
                new List<string> { Path.Combine(Carpeta, "recibo_cabecera.xml") });
            // Waits at most ten seconds; if the session has not finished by then, Recibido may
            // still be null when the assertions below read it.
            Hilo.Join(10000);
            Servidor.Stop();

            Assert.Contains("MAIL FROM:<facturacion@despachos.test>", Recibido);
            Assert.Contains("RCPT TO:<cliente@importadora.test>", Recibido);
            Assert.Contains("RCPT TO:<pagos@importadora.test>", Recibido);
            // The second address list is delivered as well, each address in its own RCPT TO.
            Assert.Contains("RCPT TO:<archivo@despachos.test>", Recibido);
            Assert.Contains("Subject: Recibo 4513", Recibido);
            Assert.Contains("recibo_cabecera.xml", Recibido);
        }
    }
}
