using System;

namespace Elderix.WindowsIntegration
{
    public partial class ContactPlugin
    {
        public partial class DeviceContact
        {
            /// <summary>
            /// An SMTP address is taken as it is. Any other type, e.g. an Exchange ("EX") address,
            /// is resolved through the Outlook session to the user's primary SMTP address; when
            /// that fails the address stays as given.
            /// </summary>
            protected ContactEmailList.ContactEmailListItem ParseEmailAddress(string label, string address, string addressType)
            {
                string smtpAddress = address;
                if (!string.IsNullOrEmpty(addressType) && !string.Equals(addressType, "SMTP", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        Microsoft.Office.Interop.Outlook.Recipient recipient = _outlookContext?.Session?.CreateRecipient(address);
                        if (recipient != null && recipient.Resolve())
                        {
                            string primary = recipient.AddressEntry?.GetExchangeUser()?.PrimarySmtpAddress;
                            if (!string.IsNullOrEmpty(primary))
                            {
                                smtpAddress = primary;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Configuration.log(ILogger.ELogLevel.eError, "DeviceContact", "ParseEmailAddress({0}) exception:{1}", addressType, ex.Message);
                    }
                }
                return new ContactEmailList.ContactEmailListItem(label, smtpAddress);
            }
        }
    }
}
