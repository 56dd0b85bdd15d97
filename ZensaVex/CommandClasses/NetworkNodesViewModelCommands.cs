/*
 * Wraps the network-node view model with bindable MAUI commands and a clipboard export. Init must
 * run with setObjects true before the commands exist. GetData fills NetworkNodes from the device
 * repository, and CopyDataAsync later turns that collection into text, puts it on the clipboard
 * and reports progress through StatusText.
 */
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using System.Text;
using System.Windows.Input;
using Connect.Library;
using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace ZensaVex.CommandClasses;

public sealed class NetworkNodesViewModelCommands(ILogger<NetworkNodesViewModelCommands> logger, Connect.Repositories.Interfaces.IDeviceRepository repo)
    : NetworkNodesViewModel((ILogger<NetworkNodesViewModel>)logger, repo), INetworkNodesViewModelCommands
{
    public ICommand BackCommand { get; set; }
    public ICommand CopyToClipboardCommand { get; set; }

    public override void Init(bool setObjects)
    {
        base.Init(setObjects);
        if (!setObjects) return;

        // The ??= keeps instances from an earlier Init, so repeated calls do not replace commands
        // that a view is already bound to; canExecute is always true.
        BackCommand ??= new Command(
            execute: async () => await GoBack(),
            canExecute: () => true
        );

        CopyToClipboardCommand ??= new Command(
            execute: async () => await CopyDataAsync(),
            canExecute: () => true
        );
    }

    /// <inheritdoc />
    public async Task CopyDataAsync()
    {
        const string currentMethod = nameof(CopyDataAsync);

        try
        {
            StatusText = DisplayStrings.ParsingLogData;
            // Yielding gives the bound status label a chance to show the parsing message before
            // the loop runs.
            await Task.Yield();

            StringBuilder sb = new StringBuilder();
            foreach (Connect.Models.Entities.NetworkNode node in NetworkNodes)
            {
                // Each node becomes one line of its ToString text; with no nodes the clipboard
                // receives an empty string.
                sb.AppendLine(node.ToString());
            }

            FullDataContent = sb.ToString();

            await Clipboard.SetTextAsync(FullDataContent);
            await DisplayAlert(DisplayStrings.Logs, DisplayStrings.DataCopiedToClipboard, DisplayStrings.OK);

            StatusText = string.Empty;
            await Task.Yield();
        }
        catch (Exception ex)
        {
            LogException(logger, currentMethod, ex);
            // Any exception from building the text, the clipboard or the alert ends up here, and
            // the status keeps this failure message instead of being cleared.
            StatusText = DisplayStrings.FailedToCopyData;
        }
    }

    /// <inheritdoc />
    public void GetData()
    {
        NetworkNodes = repo.NetworkNodes;
    }
}
