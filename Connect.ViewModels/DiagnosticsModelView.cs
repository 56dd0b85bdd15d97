/*
 * Backs a diagnostics screen that sends REST or TCP commands to the device selected in the
 * repository and shows the raw reply. Init(true) subscribes to the repository's status event,
 * copies the device's IsPlus flag into both call objects and loads both command lists. Setting
 * either endpoint list also hands the commands to the matching call object and rebuilds a sorted
 * list of display texts. The REST path checks the request body against the selected command's body
 * type before sending, and checks the reply against its response type afterwards; the TCP path
 * sends and shows the reply with no checks. Init(false) unsubscribes unless the object is already
 * disposed.
 */
using System.Collections.ObjectModel;
using System.Text.Json;
using Connect.Library;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.REST;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels;

public class DiagnosticsModelView : ViewModelDeviceBase
{
    /// <summary>
    /// Backing collections and call objects start as empty instances, so bindings have non-null
    /// values to read before Init loads anything.
    /// </summary>
    private ObservableCollection<EndpointDescriptor> _restEndpoints = new();
    private ObservableCollection<EndpointDescriptor> _tcpEndpoints = new();
    private ObservableCollection<string> _restDisplayList = new();
    private ObservableCollection<string> _tcpDisplayList = new();
    private RESTCall _restCall = new();
    private TCPCall _tcpCall = new();

    public DiagnosticsModelView(ILogger<DiagnosticsModelView> logger, IDeviceRepository repo)
        : base(logger, repo)
    {
    }

    public RESTCall RESTCall
    {
        get => _restCall;
        set
        {
            _restCall = value;
            RaisePropertyChanged("RESTCall");
        }
    }

    public TCPCall TCPCall
    {
        get => _tcpCall;
        set
        {
            _tcpCall = value;
            RaisePropertyChanged("TCPCall");
        }
    }

    public ObservableCollection<EndpointDescriptor> RESTEndpoints
    {
        get => _restEndpoints;
        set
        {
            _restEndpoints = value;
            RaisePropertyChanged("RESTEndpoints");
            // The collection expression builds a new collection from the endpoints, so later
            // changes to the ObservableCollection do not reach Commands unless this setter runs
            // again.
            RESTCall.Commands = [.. _restEndpoints];

            // Display texts are sorted by DisplayText and duplicates are kept, so the picker order
            // does not depend on the order the repository returns.
            var displayTexts = value.OrderBy(c => c.DisplayText).Select(c => c.DisplayText);
            RESTDisplayList = new ObservableCollection<string>(displayTexts);
        }
    }

    public ObservableCollection<EndpointDescriptor> TCPEndpoints
    {
        get => _tcpEndpoints;
        set
        {
            _tcpEndpoints = value;
            RaisePropertyChanged("TCPEndpoints");
            TCPCall.Commands = [.. _tcpEndpoints];

            var displayTexts = value.OrderBy(c => c.DisplayText).Select(c => c.DisplayText);
            TCPDisplayList = new ObservableCollection<string>(displayTexts);
        }
    }

    public ObservableCollection<string> RESTDisplayList
    {
        get => _restDisplayList;
        set
        {
            _restDisplayList = value;
            RaisePropertyChanged("RESTDisplayList");
        }
    }

    public ObservableCollection<string> TCPDisplayList
    {
        get => _tcpDisplayList;
        set
        {
            _tcpDisplayList = value;
            RaisePropertyChanged("TCPDisplayList");
        }
    }

    public override void Init(bool setObjects)
    {
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);
        base.Init(setObjects);
        if (setObjects)
        {
            DeviceRepo.StatusUpdateAsync += Repo_StatusText;
            // IsPlus must be set before the REST list is fetched, because GetRESTCommands takes it
            // as its argument.
            TCPCall.IsPlus = RESTCall.IsPlus = DeviceRepo.SelectedDevice.IsPlus;

            // Assigned through the property setters rather than the fields, so Commands and the
            // display lists are filled as well.
            RESTEndpoints = new ObservableCollection<EndpointDescriptor>(DeviceRepo.GetRESTCommands(RESTCall.IsPlus));
            TCPEndpoints = new ObservableCollection<EndpointDescriptor>(DeviceRepo.GetTCPCommands());
        }
        else if (!_disposed)
        {
            // Removes the handler added by Init(true), and only while the object is not yet
            // disposed.
            DeviceRepo.StatusUpdateAsync -= Repo_StatusText;
        }
    }

    protected async Task ExecuteRESTCommandAsync()
    {
        // With no command selected the call does nothing and the previous response text stays on
        // screen.
        if (RESTCall.SelectedCommand is null)
        {
            return;
        }

        var command = RESTCall.SelectedCommand;
        // Cleared before validation so a validation message never appears next to the output of an
        // earlier call.
        RESTCall.ResponseText = string.Empty;

        // A command that takes a body needs a non-empty body, a declared BodyType, and a body that
        // deserializes into that type; each failure shows its own message and returns without
        // contacting the device.
        if (!command.NoBody)
        {
            if (string.IsNullOrEmpty(RESTCall.Body))
            {
                RESTCall.ResponseText = DisplayStrings.BodyRequired;
                return;
            }

            if (command.BodyType == null)
            {
                RESTCall.ResponseText = DisplayStrings.BodyTypeNoDefinedRequired;
                return;
            }

            if (!ValidateJSON(RESTCall.Body, command.BodyType))
            {
                RESTCall.ResponseText = DisplayStrings.InvalidJSONForDefinedBodyType;
                return;
            }
        }

        var response = await DeviceRepo.GenericRESTCallAsync(RESTCall);
        var resStr = response.Content;
        // Any status above 200, including 201, gets a prefix: 404 with content "Not found" shows
        // "404 - Not found", while 200 shows the content alone.
        if (response.StatusCode > 200)
        {
            resStr = $"{response.StatusCode} - {resStr}";
        }

        // The check runs on the raw Content, not on the prefixed text, and is skipped when the
        // command declares no ResponseType or the text is empty; on failure the message is shown
        // above the text.
        if (command.ResponseType != null && !string.IsNullOrEmpty(resStr) && !ValidateJSON(response.Content, command.ResponseType))
        {
            RESTCall.ResponseText = DisplayStrings.InvalidJSONForDefinedResponseType + Environment.NewLine + resStr;
            return;
        }

        RESTCall.ResponseText = resStr;
    }

    protected async Task ExecuteTCPCommandAsync()
    {
        TCPCall.ResponseText = string.Empty;
        // The TCP reply is shown exactly as returned, with no validation.
        var response = await DeviceRepo.GenericTCPCallAsync(TCPCall);

        TCPCall.ResponseText = response;
    }

    /// <summary>
    /// Returns true only when the JSON deserializes into objectType with Global.SimplifiedOptions
    /// and gives a non-null result. Malformed JSON or a type mismatch throws and yields false, and
    /// the literal null also yields false.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access", Justification = "Dynamic type deserialization is required for diagnostic purposes")]
    private static bool ValidateJSON(string json, Type objectType)
    {
        try
        {
            // Deserialize the JSON string into the specified type
            return JsonSerializer.Deserialize(json, objectType, Global.SimplifiedOptions) != null;
        }
        catch
        {
            return false;
        }
    }
}
