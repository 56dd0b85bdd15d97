using System.Text.Json.Serialization;
using Connect.Library;

namespace Connect.Models.Firmware;

/// <summary>
/// Web page files in the instructions xml file
/// </summary>
public sealed class WebUpdate : UpdateRecord
{
	private string _releasedWith;
	private string _updateFolder;

	/// <summary>
	/// Which Connect version this update was released with
	/// </summary>
	public string ReleasedWith
	{
		get { return _releasedWith; }
		set { _releasedWith = value; }
	}

	/// <summary>
	/// Web page files intended download target folder
	/// </summary>
	public string UpdateFolder
	{
		get { return _updateFolder; }
		set { _updateFolder = value; }
	}

	/// <summary>
	/// Default constructor
	/// </summary>
	public WebUpdate()
	{
		// Both values start empty rather than null, so a record missing these entries still yields
		// strings for callers to read.
		_releasedWith = string.Empty;
		_updateFolder = string.Empty;
	}
}
