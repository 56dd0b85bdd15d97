/*
 * Base for view models. It provides logging wrappers that check the log level first and static UI
 * helpers that forward to delegates set on Global. The helpers throw when their delegate is
 * missing instead of silently doing nothing.
 */
using Connect.Library;
using Connect.Repositories.Interfaces;
using Connect.Repositories;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Connect.Models.Entities;
using Connect.Models;

namespace Connect.ViewModels;

public class ViewModelBase : Connect.Library.CommonBase
{
	ILogger<ViewModelBase> _logger;

	public ViewModelBase(ILogger<ViewModelBase> logger) : base()
	{
		_logger = logger;
	}

	/// <summary>
	/// True while the view model's commands may run.
	/// </summary>
	public bool HasCommand { get; set; } = true;
	#region Localized Logging Methods ###############################################################
	/// <summary>
	/// Each wrapper checks IsEnabled first, so nothing is logged or formatted when that level is
	/// off; args are passed as message-template parameters.
	/// </summary>
	[DebuggerStepThrough]
	protected void LogDebug(string message, params object []? args)
	{
		if (_logger.IsEnabled(LogLevel.Debug))
			_logger.LogDebug(message, args);
	}

	[DebuggerStepThrough]
	protected void LogInformation(string message, params object? []?
	 args)
	{
		if (_logger.IsEnabled(LogLevel.Information))
			_logger.LogInformation(message, args);
	}
	[DebuggerStepThrough]
	protected void LogWarning(string message, params object? []? args)
	{
		if (_logger.IsEnabled(LogLevel.Warning))
			_logger.LogWarning(message, args);
	}
	[DebuggerStepThrough]
	protected void LogError(string message, params object? []? args)
	{
		if (_logger.IsEnabled(LogLevel.Error))
			_logger.LogError(message, args);
	}
	/// <summary>
	/// The FullLogging variants additionally require AppSettings.FullLogging to be on.
	/// </summary>
	[DebuggerStepThrough]
	protected void FullLogging_LogDebug(string message, params object? []?
args)
	{
		if (Connect.Library.AppSettings.FullLogging && _logger.IsEnabled(LogLevel.Debug))
			_logger.LogDebug(message, args);
	}
	[DebuggerStepThrough]
	protected void FullLogging_LogInformation(string
	message, params object? []? args)
	{
		if (Connect.Library.AppSettings.FullLogging && _logger.IsEnabled(LogLevel.Information))
			_logger.LogInformation(message, args);
	}
	#endregion
	#region UI Methods #############################################################################
	/// <summary>
	/// Shows a one-button alert through Global.DisplayAlert and throws InvalidOperationException
	/// when that delegate is null.
	/// </summary>
	public static async Task DisplayAlert(string title, string message, string cancel)
	{
		if (Global.DisplayAlert == null)
		{
			throw new InvalidOperationException("Global.DisplayAlert is not set. Please set it before calling DisplayAlert.");
		}
		await Global.DisplayAlert(title, message, cancel);
	}
	/// <summary>
	/// Uses the separate Global.DisplayAlert2 delegate and returns the accept/cancel choice it
	/// reports.
	/// </summary>
	public static async Task<bool> DisplayAlert(
string title, string message, string accept, string cancel)
	{
		if (Global.DisplayAlert2 == null)
		{
			throw new InvalidOperationException("Global.DisplayAlert is not set. Please set it before calling DisplayAlert.");
		}
		return await Global.DisplayAlert2(title, message, accept, cancel);
	}
	/// <summary>
	/// Returns whatever string Global.DisplayPrompt produces; the buttons default to "OK" and
	/// "Cancel".
	/// </summary>
	public static async Task<string> DisplayPromptAsync(
	string title, string message, string accept = "OK", string cancel = "Cancel")
	{
		if (Global.DisplayPrompt == null)
		{
			throw new InvalidOperationException("Global.DisplayAlert is not set. Please set it before calling DisplayPromptAsync.");
		}
		return await Global.DisplayPrompt(title, message, accept, cancel);
	}
	/// <summary>
	/// Navigates by passing the relative route ".." to Global.Goto.
	/// </summary>
	public static async Task GoBack()
	{
		if (Global.Goto == null)
		{
			throw new InvalidOperationException("Global.Goto is not set. Please set it before calling Goto.");
		}
		await Global.Goto("..");
	}
	/// <summary>
	/// Logs the message, then starts the alert without waiting for it, so this returns at once.
	/// Because DisplayAlert is async, a missing delegate faults the discarded task instead of
	/// throwing to the caller.
	/// </summary>
	public void LogAndDisplay(string currentMethod, string message, string title)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed. Consider applying the 'await' operator to the result of the call.
		DisplayAlert(title, message, DisplayStrings.OK).ConfigureAwait(false);
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed. Consider applying the 'await' operator to the result of the call.
	}
	#endregion
}
