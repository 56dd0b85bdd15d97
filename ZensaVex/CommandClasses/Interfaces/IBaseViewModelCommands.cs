/*
 * Declares the shared contract that the page command interfaces extend: initialisation with a
 * flag, and three exception-logging overloads that take a logger and method name.
 */
using Microsoft.Extensions.Logging;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IBaseViewModelCommands
{
    void Init(bool setObjects);
    void LogException(ILogger logger, string methodName, Exception ex);
    void LogException(ILogger logger, string methodName, object content, Exception ex);
    void LogException(ILogger logger, string methodName, object content, bool isMessage, Exception ex);
}
