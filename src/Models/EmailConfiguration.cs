namespace BrisaLix.Models
{
    /// <summary>
    /// Represents the settings used to send invoices by email.
    /// </summary>
    public class EmailConfiguration
    {
        /// <summary>
        /// Gets or sets the name of the email provider.
        /// </summary>
        public string EmailProvider { get; set; }

        /// <summary>
        /// Gets or sets the SMTP server host name.
        /// </summary>
        public string EmailServer { get; set; }

        /// <summary>
        /// Gets or sets the SMTP server port.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the login name, which is also the sender address.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the login password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the connection uses SSL.
        /// </summary>
        public bool UseSsl { get; set; }

        /// <summary>
        /// Gets or sets the recipient address.
        /// </summary>
        public string To { get; set; }

        /// <summary>
        /// Gets or sets the mail subject.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the mail body.
        /// </summary>
        public string Body { get; set; }
    }
}
