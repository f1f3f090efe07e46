using System;
using System.Net;
using System.Net.Mail;

namespace Galrovik {
    public static class MailHelper {
        #region Métodos para facilitar o envio de e-mail.
        private readonly static string SErroEnviarEmail = "Erro ao enviar e-mail. Provavelmente o servidor de e-mail não configurado corretamente ou está com alguma restrição de segurança. \nEntre em contato com o administrador do sistema.\nServidor SMTP: {0}.\nUsuário: {1}.\nRemetente: {2}.\nDestinatário: {3}.\n\nMensagem Original: {4}";

        /// <summary>
        /// server may carry a port after a colon, e.g. "smtp.host:587" gives host "smtp.host" and
        /// port 587. Without a port the client keeps its default. A port that is not a number
        /// throws inside the try.
        /// </summary>
        public static void Send(string server, string user, string password, string toMail, string fromMail, string subject, string message, bool sendAsync) {
            try {
                string[] parts = server.Split(':');

                string serverHost = parts.Length > 0 ? parts[0] : string.Empty;
                int serverPort = parts.Length > 1 ? Convert.ToInt32(parts[1]) : -1;

                var mailMessage = new MailMessage(fromMail, toMail, subject, message);
                // The body is always sent as HTML.
                mailMessage.IsBodyHtml = true;

                var smtpClient = new SmtpClient(serverHost);
                if (serverPort > 0) smtpClient.Port = serverPort;
                // Credentials are set only when a user name is given; with no user, no credentials
                // are set on the client.
                if (!string.IsNullOrEmpty(user)) {
                    var cred = new NetworkCredential(user, password);
                    smtpClient.Credentials = cred;
                }
                if (!sendAsync) {
                    using (smtpClient) using (mailMessage) smtpClient.Send(mailMessage);
                } else {
                    // SendAsync returns before delivery, so a delivery failure is not caught here
                    // and does not reach the wrapped exception below. Both are disposed once it ends.
                    smtpClient.SendCompleted += (s, e) => { mailMessage.Dispose(); smtpClient.Dispose(); };
                    smtpClient.SendAsync(mailMessage, new object());
                }
            } catch (Exception ex) {
                // Every failure is rethrown as a plain Exception whose text lists server, user,
                // sender and recipient (never the password), with the original exception kept as
                // inner.
                throw new Exception(string.Format(SErroEnviarEmail, server, user, fromMail, toMail, ex.Message), ex);
            }
        }

        /// <summary>
        /// Envia o e-mail para o destinatário com parâmetros informados. Utilizar ApplicationEnvironment para valores padrões.
        /// </summary>
        /// <param name="smtpServer">Servidor SMTP</param>
        /// <param name="user">Usuário autenticação</param>
        /// <param name="password">Senha autenticação</param>
        /// <param name="toMail">E-mail destinatário</param>
        /// <param name="fromMail">E-mail remetente</param>
        /// <param name="subject">Assunto do e-mail</param>
        /// <param name="message">Mensagem do e-mail</param>
        public static void Send(string smtpServer, string user, string password, string toMail, string fromMail, string subject, string message) {
            Send(smtpServer, user, password, toMail, fromMail, subject, message, false);
        }

        /// <summary>
        /// Envia e-mail utilizando os valores padrões de ApplicationEnvironment
        /// </summary>
        /// <param name="toMail">Destinatário</param>
        /// <param name="fromMail">Remetente</param>
        /// <param name="subject">assunto</param>
        /// <param name="message">Mensagem</param>
        public static void Send(string toMail, string fromMail, string subject, string message) {
            // Server, user and password come from ApplicationEnvironment.Current at each call.
            Send(ApplicationEnvironment.Current.SMTPServer, ApplicationEnvironment.Current.SMTPUser, ApplicationEnvironment.Current.SMTPPassword, toMail, fromMail, subject, message);
        }

        /// <summary>
        /// Envia e-mail para o destinatário utilizando os valores padrões de ApplicationEnvironment.
        /// </summary>
        /// <param name="toMail">Destinatário</param>
        /// <param name="subject">assunto</param>
        /// <param name="message">Mensagem</param>
        public static void Send(string toMail, string subject, string message) {
            Send(toMail, ApplicationEnvironment.Current.FromMail, subject, message);
        }

        /// <summary>
        /// Envia o e-mail de forma assíncrona para o destinatário com parâmetros informados. Utilizar ApplicationEnvironment para valores padrões.
        /// </summary>
        /// <param name="smtpServer">Servidor SMTP</param>
        /// <param name="user">Usuário autenticação</param>
        /// <param name="password">Senha autenticação</param>
        /// <param name="toMail">E-mail destinatário</param>
        /// <param name="fromMail">E-mail remetente</param>
        /// <param name="subject">Assunto do e-mail</param>
        /// <param name="message">Mensagem do e-mail</param>
        public static void SendAsync(string smtpServer, string user, string password, string toMail, string fromMail, string subject, string message) {
            Send(smtpServer, user, password, toMail, fromMail, subject, message, true);
        }

        /// <summary>
        /// Envia e-mail de forma assíncrona utilizando os valores padrões de ApplicationEnvironment
        /// </summary>
        /// <param name="toMail">Destinatário</param>
        /// <param name="fromMail">Remetente</param>
        /// <param name="subject">assunto</param>
        /// <param name="message">Mensagem</param>
        public static void SendAsync(string toMail, string fromMail, string subject, string message) {
            SendAsync(ApplicationEnvironment.Current.SMTPServer, ApplicationEnvironment.Current.SMTPUser, ApplicationEnvironment.Current.SMTPPassword, toMail, fromMail, subject, message);
        }

        /// <summary>
        /// Envia e-mail de forma assíncrona para o destinatário utilizando os valores padrões de ApplicationEnvironment.
        /// </summary>
        /// <param name="toMail">Destinatário</param>
        /// <param name="subject">assunto</param>
        /// <param name="message">Mensagem</param>
        public static void SendAsync(string toMail, string subject, string message) {
            SendAsync(toMail, ApplicationEnvironment.Current.FromMail, subject, message);
        }

        #endregion
    }
}
