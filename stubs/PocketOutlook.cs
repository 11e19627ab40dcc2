// Stand-in for Microsoft.WindowsMobile.PocketOutlook, the device's messaging app: the compose form is a line on standard output.
using System;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class SmsMessage
    {
        public string Body { get; set; }
    }

    public static class MessagingApplication
    {
        public static void DisplayComposeForm(SmsMessage message)
        {
            Console.WriteLine("SMS: " + message.Body);
        }
    }
}
