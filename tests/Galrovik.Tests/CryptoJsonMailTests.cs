using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Galrovik.Crypto;
using Galrovik.Feedback;
using Selsato.Tests;
using Xunit;

namespace Galrovik.Tests
{
    public class CryptoJsonMailTests
    {
        [Fact]
        public void CryptoHelper_DefaultAndNamedCryptoFromTheBroker()
        {
            string cifrado = CryptoHelper.Encrypt("segredo da fazenda");
            Assert.NotEqual("segredo da fazenda", cifrado);
            Assert.Equal("segredo da fazenda", CryptoHelper.Decrypt(cifrado));
            // Input that is not base64 must fail as ApplicationException.
            Assert.Throws<ApplicationException>(() => CryptoHelper.Decrypt("não é base64"));

            // The named crypto leaves text as it is both ways, so cipher text from the default
            // crypto passes through unchanged.
            Assert.Equal("texto", CryptoHelper.Encrypt("texto", "galrovik.emptyCrypto"));
            Assert.Equal(cifrado, CryptoHelper.Decrypt(cifrado, "galrovik.emptyCrypto"));
        }

        [Fact]
        public void JsonHelper_RoundTripsThroughStringAndFile()
        {
            string json = JsonHelper.Serialize(new Message("Resumo", Kind.Warning));
            // The JSON names are camel case ("text"), while the C# property is Text.
            Assert.Contains("\"text\":\"Resumo\"", json);
            var back = JsonHelper.Deserialize<Message>(json);
            Assert.Equal("Resumo", back.Text);
            Assert.Equal(Kind.Warning, back.Kind);

            var file = Path.GetTempFileName();
            JsonHelper.SerializeToFile(new Message("ação", Kind.Success), file);
            Assert.Equal("ação", JsonHelper.DeserializeFromFile<Message>(file).Text);
            File.Delete(file);
        }

        [Fact]
        public void MailHelper_SendsToTheConfiguredServer()
        {
            // A local SMTP server (Debian's python3-aiosmtpd) at the SMTPServer setting prints
            // each message it gets.
            var server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:2525") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Nothing is sent until a connection to 2525 succeeds, since the server process
                // needs time to start listening.
                Assert.True(UiThread.Until(() => { try { new TcpClient("127.0.0.1", 2525).Close(); return true; } catch (SocketException) { return false; } }));
                MailHelper.Send("produtor@selsato.test", "Relatório da fazenda", "<b>Produção</b> do mês");
                // ReadLine blocks, so reading runs on a task and the test waits for it at most 20
                // s.
                var read = Task.Run(() =>
                {
                    var text = new StringBuilder();
                    // Reading stops at the server's END MESSAGE line or when its output ends.
                    for (var line = server.StandardOutput.ReadLine(); line != null && !line.Contains("END MESSAGE"); line = server.StandardOutput.ReadLine())
                        text.AppendLine(line);
                    return text.ToString();
                });
                Assert.True(read.Wait(20000));
                Assert.Contains("From: exemplo@selsato.test", read.Result);
                Assert.Contains("To: produtor@selsato.test", read.Result);
                Assert.Contains("Content-Type: text/html", read.Result);
                // The HTML body is expected as base64 of its UTF-8 bytes, so the accented text is
                // matched in that form.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("<b>Produção</b> do mês")), read.Result);
                // Nothing is expected to listen on port 1, so the send fails, and the error must
                // name the server it tried.
                var ex = Assert.Throws<Exception>(() => MailHelper.Send("127.0.0.1:1", "", "", "a@b.test", "c@d.test", "x", "y"));
                Assert.Contains("Servidor SMTP: 127.0.0.1:1", ex.Message);
            }
            finally
            {
                // Killed in finally so a failed assertion does not leave the server holding port
                // 2525.
                server.Kill();
            }
        }
    }
}
