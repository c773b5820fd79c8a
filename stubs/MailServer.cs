// Stand-in for the outside mail server that FeedbackScript sends to: an SMTP server on the
// SmtpServer package, on 127.0.0.1 port 587 with STARTTLS and a certificate made when it starts.
// It prints each mail it receives and keeps them; this process's mail client trusts that
// certificate alone.
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using SmtpServer;
using SmtpServer.Protocol;
using SmtpServer.Storage;

public class MailServer : MessageStore
{
	public static readonly List<MimeMessage> Mails = new List<MimeMessage>();
	static SmtpServer.SmtpServer server;

	public static void Start()
	{
		if (server != null) return;
		using var key = RSA.Create(2048);
		var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
		ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => cert?.GetCertHashString() == certificate.GetCertHashString();
		var options = new SmtpServerOptionsBuilder().ServerName("127.0.0.1")
			.Endpoint(e => e.Endpoint(new IPEndPoint(IPAddress.Loopback, 587)).Certificate(certificate)).Build();
		var services = new SmtpServer.ComponentModel.ServiceProvider();
		services.Add(new MailServer());
		server = new SmtpServer.SmtpServer(options, services);
		server.StartAsync(CancellationToken.None);
	}

	public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
	{
		var mail = MimeMessage.Load(new MemoryStream(buffer.ToArray()));
		lock (Mails) Mails.Add(mail);
		Console.WriteLine($"Mail from {mail.From} to {mail.To}: {mail.Subject}\n{mail.TextBody}");
		return Task.FromResult(SmtpResponse.Ok);
	}
}
