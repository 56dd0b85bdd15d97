namespace RENLABEX.EntityLayer.TCP
{
    /// <summary>
    /// Interface for upgrades
    /// </summary>
    public interface IUpdateRecord
    {
        /// <summary>
        /// The confirmation code
        /// </summary>
        byte ConfirmationCode { get; set; }
        /// <summary>
        /// The data payload
        /// </summary>
        string Data { get; }
        /// <summary>
        /// The command
        /// </summary>
        string Command { get; }
        /// <summary>
        /// The record identifier
        /// </summary>
        ushort RecordID { get; }
    }
}
