// Stand-in for the GSM modem library (GsmComm): the modem on a port is a device, not rebuilt here. Open connects
// to it; SendMessage refuses a number that is not a phone number (digits, a + before them at most) and appends the
// message's number and text, a line each, to the outbox file that the appSetting GsmModemOutbox names.
using System;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;

namespace GsmComm.PduConverter
{
    public class SmsSubmitPdu
    {
        public SmsSubmitPdu(string userDataText, string destinationAddress)
        {
            UserDataText = userDataText;
            DestinationAddress = destinationAddress;
        }

        public string UserDataText { get; private set; }

        public string DestinationAddress { get; private set; }
    }
}

namespace GsmComm.GsmCommunication
{
    using GsmComm.PduConverter;

    public class GsmCommMain
    {
        readonly int port;
        bool open;

        public GsmCommMain(int port, int baudRate, int timeout)
        {
            this.port = port;
        }

        public void Open()
        {
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["GsmModemOutbox"]))
                throw new IOException("No modem on port COM" + port);
            open = true;
        }

        public void Close()
        {
            open = false;
        }

        public bool IsOpen()
        {
            return open;
        }

        public bool IsConnected()
        {
            return open;
        }

        public void SendMessage(SmsSubmitPdu pdu)
        {
            if (!open)
                throw new InvalidOperationException("The port COM" + port + " is not open");
            if (!Regex.IsMatch(pdu.DestinationAddress ?? "", @"^\+?[0-9]{3,15}$"))
                throw new ArgumentException("Not a phone number: " + pdu.DestinationAddress);
            File.AppendAllText(ConfigurationManager.AppSettings["GsmModemOutbox"],
                pdu.DestinationAddress + "\t" + pdu.UserDataText.Replace("\n", "\\n") + Environment.NewLine);
        }
    }
}
