using Connect.Library;
using System.Linq;
using System.Collections.Generic;

namespace Connect.Models.Entities;

/// <summary>
/// Generic DNX call
/// </summary>
public class BaseCall : CommonBase
{
	private bool _canExecute;
	private string _runButtonImage;
	private string _responseText;
	private string _body;
	private bool _isExpanded;
	private bool _isPlus;
	private string _toggleImage;
	private string _commandDisplayText;
	private object? _expandableContent;

	/// <summary>
	/// Message body for the call (but probably not used as the resource urls are fixed
	/// </summary>
	public string Body
	{
		get
		{
			return _body;
		}

		set
		{
			_body = value;
			RaisePropertyChanged();
		}
	}
	
	/// <summary>
	/// Response from the command
	/// </summary>
	public string ResponseText
	{
		get
		{
			return _responseText;
		}

		set
		{
			_responseText = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Is this call to a plus device
	/// </summary>
	public bool IsPlus
	{
		get
		{
			return _isPlus;
		}

		set
		{
			_isPlus = value;
			RaisePropertyChanged();
		}
	}
	
	/// <summary>
	/// Selected call
	/// </summary>
	public EndpointDescriptor SelectedCommand { get; private set; }
	
	/// <summary>
	/// Represents the full SelectedCommand.Description, the rest API call expected by the device
	/// the call is made to
	/// </summary>
	public string CommandDisplayText
	{
		get
		{
			return _commandDisplayText;
		}

		set
		{
			_commandDisplayText = value;
			RaisePropertyChanged();
			// Every assignment clears Body, even when the text is unchanged.
			Body = string.Empty;

			// Lookup ignores case and only sees the current Commands, so Commands has to be filled
			// before this is set. With no match, SelectedCommand becomes a new
			// EndpointDescriptor(false) rather than null.
			bool found = Commands.Any(c => string.Equals(c.DisplayText, value, StringComparison.OrdinalIgnoreCase));
			if (!found)
			{
				SelectedCommand = new EndpointDescriptor(false);
			}
			else
			{
				SelectedCommand = Commands.Where(c => string.Equals(c.DisplayText, value, StringComparison.OrdinalIgnoreCase)).First();
			}
		}
	}

	/// <summary>
	/// List of calls allowed to a particular device
	/// </summary>
	public List<EndpointDescriptor> Commands { get; set; } = [];
    
    /// <summary>
    /// Should the user be allowed to send the call yet (e.g. valid URL and device is connected)
    /// </summary>
    public bool CanExecute
    {
        get
        {
            return _canExecute;
        }

        set
        {
            _canExecute = value;
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Image Name of the run button to send the call (might mostly be pointless as changing image to a cross on active has no effect)
    /// </summary>
    public string RunButtonImage
    {
        get
        {
            return _runButtonImage;
        }

        set
        {
            _runButtonImage = value;
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Does this call have more details (meaning does the section expand with details about header/body
    /// </summary>
    public bool IsExpanded
    {
        get
        {
            return _isExpanded;
        }

        set
        {
            _isExpanded = value;
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Image name for the expand/contract section
    /// </summary>
    public string ToggleImage
    {
        get
        {
            return _toggleImage;
        }

        set
        {
            _toggleImage = value;
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Placeholder for unused part of the UI
    /// </summary>
    public object? ExpandableContent
    {
        get
        {
            return _expandableContent;
        }

        set
        {
            _expandableContent = value;
            RaisePropertyChanged("ExpandableContent");
        }
    }

    /// <summary>
    /// Setup initial defaults
    /// </summary>
    public BaseCall()
    {
        // A new call starts runnable and collapsed, with SelectedCommand non-null before any
        // command is chosen.
        _canExecute = true;
        _runButtonImage = "run_icon.png";
        _responseText = string.Empty;
        _body = string.Empty;
        _isExpanded = false;
        _isPlus = false;
        _toggleImage = "expand_down_icon.png";
        _commandDisplayText = string.Empty;
        SelectedCommand = new EndpointDescriptor(false);
    }

    /// <summary>
    /// Update image between collapse or expand icons
    /// </summary>
    public void ChangeToggleImage()
    {
        // Reads IsExpanded without changing it and picks the icon opposite to that state, so a
        // collapsed section shows the collapse icon. Calling this before or after flipping
        // IsExpanded therefore gives opposite images.
        if (!_isExpanded)
        {
            ToggleImage = "collapse_up_icon.png";
        }
        else
        {
            ToggleImage = "expand_down_icon.png";
        }
    }
}
