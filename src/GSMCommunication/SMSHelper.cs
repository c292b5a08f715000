using System;

/// <summary>The marks SMS: sent through the Internet SMS gateway (SMSProcess) and logged as SMSProcess logs.</summary>
public static class SMSHelper
{
    /// <summary>Sends the message; throws the gateway's answer when it was not sent.</summary>
    public static void SendSMS(long mobileNo, string message)
    {
        string status = GSMCommunication.SMSProcess.SendByGateway(mobileNo.ToString(), message);
        if (status != "Sent")
            throw new InvalidOperationException(mobileNo + ": " + status);
    }

    /// <summary>Writes a sent message to the SMS log.</summary>
    public static void SaveSMSSent(long mobileNo, string message)
    {
        new NsCAPDAL.CAPAdminDAL().SaveSMSLog(null, mobileNo.ToString(), message, "Sent", GSMCommunication.SMSProcess.Sender);
    }

    /// <summary>Keeps the message sent for a roll number, the seed of the marks SMS that the parent may answer.</summary>
    public static void SaveSeedSMS(long rollNo, long mobileNo, string message)
    {
        new NsCAPDAL.CAPAdminDAL().SaveSeedSMS(rollNo, mobileNo, message);
    }
}

public static class LogHelper
{
    public static void LogMessage(string source, string message)
    {
        new NsCAPDAL.CAPAdminDAL().LogMessage(source, message);
    }
}
