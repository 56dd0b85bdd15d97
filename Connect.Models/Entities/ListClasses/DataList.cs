using Connect.Library;
using Connect.Models.Enums;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Connect.Models.Entities.ListClasses;

/// <summary>
/// Contains class referencing an observable list that contains device instance data. 
/// </summary>
public class DataList : CommonBase
{
    /// <summary>
    /// The device identifier.
    /// </summary>
    public string DeviceInfoIdentifier { get; set; }

    /// <summary>
    /// The data list.
    /// </summary>
    public ObservableCollection<DeviceData> InfoItems { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataList"/> class.
    /// </summary>
    public DataList()
    {
        DeviceInfoIdentifier = string.Empty;
        InfoItems = [];
    }

    /// <summary>
    /// Clears this list.
    /// </summary>
    public void Clear()
    {
        InfoItems.Clear();
    }

    /// <summary>
    /// Adds the specified information.
    /// </summary>
    /// <param name="info">The information.</param>
    public void Add(DeviceData info)
    {
        // Never add duplicate entries.
        if(InfoItems.Count == 0)
        {
            // The first item is always added; the empty case returns early because Last() throws
            // on an empty collection.
            InfoItems.Add(info);
            return;
        }

        // Only the most recent entry is compared, by its ToString text, so consecutive duplicates
        // are dropped but an equal entry further back in the list is still added.
        if (InfoItems.Last().ToString() != info.ToString())
        {
            InfoItems.Add(info);
        }
    }

    /// <summary>
    /// Appends this list with the specified lists data objects.
    /// </summary>
    /// <param name="list">The list.</param>
    /// <param name="clearList">if set to <c>true</c> [clears the list].</param>
    public void Add(DataList list, bool clearList)
    {
        // A null source or an empty source leaves both lists untouched, and clearList is not
        // applied.
        if (list?.InfoItems == null || list.InfoItems.Count == 0) return;
        foreach (DeviceData info in list.InfoItems)
        {
            Add(info);
        }

        // The source is cleared only after the loop has finished, because clearing an
        // ObservableCollection while it is being enumerated throws.
        if (clearList)
            list.Clear();
    }

    /// <summary>
    /// Creates and a data item and adds it to this list.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="value">The value.</param>
    /// <param name="category">The category.</param>
    public void Add(string name, string value, DICategory category)
    {
        Add(new DeviceData(name, value, category));
    }

    /// <summary>
    /// Adds the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="value">if set to <c>true</c> [value].</param>
    /// <param name="category">The category.</param>
    public void Add(string name, bool value, DICategory category)
    {
        // This overload writes the DisplayStrings True/False text. The two-argument bool overload
        // uses bool.ToString ("True"/"False"), so the same flag can be shown two ways.
        Add(new DeviceData(name, $"{(value ? DisplayStrings.True : DisplayStrings.False)}", category));
    }

    /// <summary>
    /// Adds the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="value">The value.</param>
    /// <param name="category">The category.</param>
    public void Add(string name, int value, DICategory category)
    {
        Add(name, value.ToString(), category);
    }

    /// <summary>
    /// Creates and a data item and adds it to this list.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="value">The value.</param>
    public void Add(string name, string value)
    {
        Add(new DeviceData(name, value));
    }

    /// <summary>
    /// Adds the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public void Add(string name, bool value)
    {
        Add(name, value.ToString());
    }

    /// <summary>
    /// Adds the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="value">The value.</param>
    public void Add(string name, int value)
    {
        Add(name, value.ToString());
    }


    /// <summary>Adds a new row to the list as a <see cref="string"/>.</summary>
    /// <param name="name">Description of the data item.</param>
    /// <param name="value">Data value of the item.</param>
    public void Add(string name, DateTime value)
    {
        // DateTime.ToString uses the current culture, so the stored text depends on the machine's
        // culture settings.
        Add(name, value.ToString());
    }

    /// <summary>
    /// Adds a new row to the list as a <see cref="REST.RESTResponse"/>.
    /// </summary>
    /// <param name="response">The response.</param>
    /// <param name="duration">The duration.</param>
    public void AddRESTRequest(REST.RESTResponse response, TimeSpan duration)
    {
        // The body is stored as an empty string. The timestamp comes from the response rather than
        // from the time of adding.
        Add(new DeviceData(response.Command, string.Empty, response.Content, response.StatusCode, response.HTTPMethod, DICategory.REST) { CallDuration = duration, TimeStamp = response.TimeStamp });
    }

    /// <summary>
    /// Adds a new row to the list as a <see cref="REST.RESTResponse"/>.
    /// </summary>
    /// <param name="response">The response.</param>
    /// <param name="body">Then body of the call if performed.</param>
    /// <param name="duration">The duration.</param>
    public void AddRESTRequest(REST.RESTResponse response, string body, TimeSpan duration)
    {
        Add(new DeviceData(response.Command, body, response.Content, response.StatusCode, response.HTTPMethod, DICategory.REST) { CallDuration = duration, TimeStamp = response.TimeStamp });
    }

    /// <summary>
    /// Adds the information of an error.
    /// </summary>
    /// <param name="message">The message indicating the error condition.</param>
    /// <param name="memberName">Name of the member.</param>
    /// <param name="sourceFilePath">The source file path.</param>
    public void AddError(string message, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "")
    {
        // The compiler fills memberName and sourceFilePath from the call site, so callers should
        // pass only the message.
        string fullMethodCalled = GetFullMethodName(memberName, sourceFilePath);
        Add(new DeviceData(DICategory.Error) { ErrorMessage = message, MethodCalled = fullMethodCalled });
    }

    /// <summary>
    /// Adds the information of an error.
    /// </summary>
    /// <param name="ex">The exception.</param>
    /// <param name="memberName">Name of the member.</param>
    /// <param name="sourceFilePath">The source file path.</param>
    public void AddError(Exception ex, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "")
    {
        string fullMethodCalled = GetFullMethodName(memberName, sourceFilePath);
        Add(new DeviceData(DICategory.Error) { ErrorMessage = $"{ex}", MethodCalled = fullMethodCalled });
    }

    /// <summary>
    /// Returns the fully qualified name of the method.
    /// </summary>
    /// <param name="memberName">Simple name of the member.</param>
    /// <param name="sourceFilePath">The full path to the source file.</param>
    /// <returns>String of the qualified name.</returns>
    private static string GetFullMethodName(string memberName, string sourceFilePath)
    {
        // With no member name there is nothing to qualify, so the result is empty.
        if (string.IsNullOrEmpty(memberName))
            return string.Empty;

        if (string.IsNullOrEmpty(sourceFilePath))
            return memberName;

        try
        {
            // Get the file name without extension
            string fileName = System.IO.Path.GetFileNameWithoutExtension(sourceFilePath);

            // Get the directory path and find the namespace-like structure
            string? directoryPath = System.IO.Path.GetDirectoryName(sourceFilePath) ?? string.Empty;
            // Both separators are split on so that paths from either platform break into folder
            // names.
            string[] pathParts = directoryPath.Split(['\\', '/'], StringSplitOptions.RemoveEmptyEntries);

            // Look for common namespace patterns (containing dots and not spaces)
            int namespaceStartIndex = -1;
            // The search runs from the deepest folder upward, so the nearest dotted folder starts
            // the name. For example, "C:\src\Connect.Models\Entities\ListClasses\DataList.cs" with
            // member "Add" gives "Connect.Models.Entities.ListClasses.DataList.Add".
            for (int i = pathParts.Length - 1; i >= 0; i--)
            {
                // A folder counts as a namespace root only if its name has a dot and no space.
                if (pathParts[i].Contains('.') && !pathParts[i].Contains(' '))
                {
                    namespaceStartIndex = i;
                    break;
                }
            }

            // If we found a namespace structure, include the relevant parts
            if (namespaceStartIndex >= 0)
            {
                // Collect all namespace-like parts from that point to the end
                List<string> namespaceParts = [];
                for (int i = namespaceStartIndex; i < pathParts.Length; i++)
                {
                    namespaceParts.Add(pathParts[i]);
                }

                // Add the class name (file name)
                namespaceParts.Add(fileName);

                // Build the full qualified name
                return string.Join(".", namespaceParts) + "." + memberName;
            }

            // Fallback to just the file name if no namespace structure found
            return fileName + "." + memberName;
        }
        catch
        {
            // If anything goes wrong, fall back to just the method name
            return memberName;
        }
    }
    /// <summary>
    /// Checks the list to see if a named entry exists.
    /// </summary>
    /// <param name="name">The name to search.</param>
    /// <returns><c>true</c> if found, <c>false</c> otherwise.</returns>
    public bool HasNamedEntry(string name)
    {
        // Returns true on the first item whose Name matches exactly.
        return InfoItems.Any(item => item.Name == name);
    }
    /// <summary>
    /// Checks the list to see if an named entry with a value exists.
    /// </summary>
    /// <param name="name">The name to search.</param>
    /// <param name="value">The value to search.</param>
    /// <returns><c>true</c> if found, <c>false</c> otherwise.</returns>
    public bool HasNameValue(string name, string value)
    {
        return InfoItems.Any(item => item.Name == name && item.Value == value);
    }
}
