using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace DiscScanner
{
	/// <summary>
	/// Sends mail through the SMTP server the DiscScanner INI names.
	/// </summary>
	public static class Mail
	{
		/// <summary>
		/// Sends one mail with the files as attachments. Server, Port, From and To come from the
		/// [MAIL] section of %APPDATA%\AETR Control\DiscScanner\DiscScanner.ini (Server 127.0.0.1
		/// and Port 25 when not set). Returns true with result "" on success, else false with the
		/// exception's message in result, followed by its cause's (SmtpException alone says only
		/// that the message could not be sent).
		/// </summary>
		public static bool SendOverAetrSmtpServer(string subject, string body, List<string> attachments, out string result)
		{
			try
			{
				IniFile ini = new IniFile(Environment.GetEnvironmentVariable("APPDATA") + @"\AETR Control\DiscScanner\DiscScanner.ini");
				string server = ini.GetValue("MAIL", "Server", "127.0.0.1");
				int port = ini.GetValue("MAIL", "Port", 25);
				string from = ini.GetValue("MAIL", "From", "");
				string to = ini.GetValue("MAIL", "To", "");

				using (MailMessage message = new MailMessage(from, to, subject, body))
				{
					foreach (string attachment in attachments)
						message.Attachments.Add(new Attachment(attachment));
					using (SmtpClient client = new SmtpClient(server, port))
					{
						client.Send(message);
					}
				}
				result = "";
				return true;
			}
			catch (Exception ex)
			{
				result = ex.Message;
				if (ex.InnerException != null)
					result += " " + ex.InnerException.Message;
				return false;
			}
		}
	}
}
