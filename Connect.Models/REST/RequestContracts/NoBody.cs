/*
 * Empty type for requests that send no body fields.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class NoBody
{
}
