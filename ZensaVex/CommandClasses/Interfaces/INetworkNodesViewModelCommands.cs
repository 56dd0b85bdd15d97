/*
 * Network-nodes contract built on the base contract: an observable node collection, back and
 * copy-to-clipboard commands, non-nullable status and full-data text, and a synchronous load.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Connect.Models.Entities;

namespace ZensaVex.CommandClasses.Interfaces;

public interface INetworkNodesViewModelCommands : IBaseViewModelCommands
{
    ICommand BackCommand { get; set; }
    ICommand CopyToClipboardCommand { get; set; }

    ObservableCollection<NetworkNode> NetworkNodes { get; set; }
    bool HasStatusText { get; set; }
    string StatusText { get; set; }
    string FullDataContent { get; set; }
    bool ShowFullData { get; set; }

    void GetData();
}
