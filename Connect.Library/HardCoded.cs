/*
 * Keeps the fixed port numbers, event limits, log tag, service address and range text that Global
 * exposes again as its public constants; the class is internal, so other callers read them through
 * Global.
 */
namespace Connect.Library
{
    internal sealed class HardCoded(/*nothing to do here.*/)
    {
        public const int EIDC32Port = 18800;
        public const int EIDCPlusPort = 20800;
        public const uint EIDCPlus_SerialNumberMinimum = 5000000;
        public const string LogTag = "ZensaVex";
        public const int MaximumEvents32 = 5000;
        public const int MaximumEventsPlus = 16000;
        public const string ProductionGarbeniaUrl = "https://ia.portal.example";
        public const string SerialMismatchRanges = "{'Ranges': [{'Start':3484090, 'End':3610294, 'Offset':391}]}";
        public const int TCPPort = 18777;
    }
}
