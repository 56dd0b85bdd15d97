using System.Threading.Tasks;
using System.Windows.Input;
using RENLABEX.EntityLayer.Entities;

namespace ZensaVex.CommandClasses.Interfaces;

/// <summary>
/// This interface is used for all commands related to the search view model.
/// </summary>
public interface ISearchViewModelCommands : IBaseViewModelCommands
{
    /// <summary>
    /// Gets or sets the command to be executed when performing a search action.
    /// </summary>
    /// <remarks>The command is typically invoked in response to user input, such as clicking a search button
    /// or pressing Enter in a search field. Assigning this property allows the view model to control search behavior in
    /// a decoupled manner.</remarks>
    ICommand SearchCommand { get; set; }

    /// <summary>
    /// Gets or sets the command that is executed when the user taps on the network area.
    /// </summary>
    /// <remarks>The assigned command typically receives the network identifier as a parameter and is
    /// responsible for handling the tap gesture on the corresponding address fragment. This property is commonly bound
    /// to UI elements to enable MVVM command support.</remarks>
    ICommand TapNetworkCommand { get; set; }

    /// <summary>
    /// Gets or sets the command to clear the list of remembered devices.
    /// </summary>
    ICommand ClearRememberedDevicesCommand { get; set; }

    /// <summary>
    /// Gets or sets the command to view the log.
    /// </summary>
    ICommand ViewLogCommand { get; set; }

    /// <summary>
    /// Gets the search data associated with the current viewmodel.
    /// </summary>
    /// <returns></returns>
    new Task<SearchData> GetAsync();
    
    /// <summary>
    /// Perform a search (using the current search data).
    /// </summary>
    /// <returns></returns>
    Task SearchAsync();
    
    /// <summary>Tap the network to copy the network start and end addresses into the text entries.</summary>
    /// <returns></returns>
    Task TapNetworkAsync(string addressFragment);
    
}
