using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace Web
{
    /// <summary>
    /// Sends a mail through an SMTP server with the sender's own credentials.
    /// </summary>
    public class clsMail
    {
        public void EnviarMail(string CorreoRemitente, string ContraseñaCorreoRemitente, string NombreRemitente, List<string> CorreoDestinatario, List<string> CorreoDestinatarioCopia, string Asunto, string Cuerpo, bool CuerpoHtml, bool PrioridadAlta, int Puerto, string Host, bool SSL, List<string> RutasArchivosAdjuntos)
        {
            using (MailMessage Mensaje = new MailMessage())
            {
                Mensaje.From = new MailAddress(CorreoRemitente, NombreRemitente);
                foreach (string Correo in CorreoDestinatario)
                {
                    Mensaje.To.Add(Correo);
                }
                foreach (string Correo in CorreoDestinatarioCopia)
                {
                    Mensaje.CC.Add(Correo);
                }
                Mensaje.Subject = Asunto;
                Mensaje.Body = Cuerpo;
                Mensaje.IsBodyHtml = CuerpoHtml;
                if (PrioridadAlta)
                {
                    Mensaje.Priority = MailPriority.High;
                }
                foreach (string Ruta in RutasArchivosAdjuntos)
                {
                    Mensaje.Attachments.Add(new Attachment(Ruta));
                }

                using (SmtpClient Cliente = new SmtpClient(Host, Puerto))
                {
                    Cliente.EnableSsl = SSL;
                    Cliente.Credentials = new NetworkCredential(CorreoRemitente, ContraseñaCorreoRemitente);
                    Cliente.Send(Mensaje);
                }
            }
        }
    }
}
