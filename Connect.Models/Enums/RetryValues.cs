namespace Connect.Models.Enums;

/// <summary>
/// enumerates the types of code use for calculating the retry wait time.
/// </summary>
public enum RetryValues
{
    /// <summary>
    /// RW: signifies an error (-1)
    /// </summary>
    OB_RETRY_UNKNOWN = -1,
    /// <summary>
    /// RW: Uses the value in seconds assigned to PropertyRetryInterval.
    /// </summary>
    OB_RETRY_WAIT_SECONDS_DEFAULT,
    /// <summary>
    /// RW: Uses a random number between 1 and 10 seconds inclusive.
    /// </summary>
    OB_RETRY_WAIT_SECONDS_RANDOM,
    /// <summary>
    /// RW: Uses an increasing value up to the value in PropertyMaxRetryInterval.
    /// </summary>
    OB_RETRY_WAIT_SECONDS_INCREASING
}
