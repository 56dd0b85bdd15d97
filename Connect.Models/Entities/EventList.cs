/*
 * Keeps a device's events in descending EventId order for display, with a header row built by
 * DeviceEvent.CreateHeader. The private list is re-sorted on each add, and the matching index is
 * used to insert into the observable collection, so both hold the same order. ResetEvents empties
 * both lists and puts the header back.
 */
using Connect.Library;
using System.Collections.ObjectModel;

namespace Connect.Models.Entities;

public sealed class EventList : CommonBase
{
    private ObservableCollection<DeviceEvent> _events;

    private readonly List<DeviceEvent> _sortedEvents;

    private int _lastEventPulledIndex;

    private bool _inProgress;

    public string DeviceIdentifier { get; set; } = string.Empty;

    public bool LastFetchSuccessful { get; set; } = true;

    public ObservableCollection<DeviceEvent> Events { get => _events; set { _events = value; RaisePropertyChanged("Events"); } }

    public int LastEventPulledIndex { get => _lastEventPulledIndex; set { _lastEventPulledIndex = value; RaisePropertyChanged("LastEventPulledIndex"); } }

    public int OldestEventIndex { get; set; }

    public int LastFetchIndex { get; set; }

    public bool UpdateInProgress { get => _inProgress; set { _inProgress = value; RaisePropertyChanged("UpdateInProgress"); } }

    /// <summary>
    /// A count above one is required because the header row is always present.
    /// </summary>
    public bool HasEvents { get => Events.Count > 1; }

    public EventList(string deviceIdentifier)
    {
        DeviceIdentifier = deviceIdentifier;
        _events = [];
        _sortedEvents = [];
        _lastEventPulledIndex = -1;
        _inProgress = false;
        // Runs last, after both collections exist, so the list begins with only the header.
        ResetEvents();
    }

    /// <summary>
    /// Adds a New Event in Sorted Order.
    /// </summary>
    /// <param name="deviceEvent"></param>
    public void AddEvent(DeviceEvent deviceEvent)
    {
        _sortedEvents.Add(deviceEvent);
        SortEvents();

        // Write data to Event List - Insert the new event at the correct position
        int index = _sortedEvents.IndexOf(deviceEvent);
        _events.Insert(index, deviceEvent);
        RaisePropertyChanged("Events");
    }

    /// <summary>
    /// Sort List of Events by Id.
    /// </summary>
    private void SortEvents()
    {
        // The field is readonly, so the sorted order is copied back into the same list instead of
        // replacing it.
        List<DeviceEvent> sorted = [.. _sortedEvents.OrderByDescending(e => e.EventId)];

        _sortedEvents.Clear();
        foreach (DeviceEvent item in sorted)
        {
            _sortedEvents.Add(item);
        }
    }

    public void ResetEvents()
    {
        _events.Clear();
        _sortedEvents.Clear();
        LastEventPulledIndex = -1;

        // Restart the List with the Header.
        AddEvent(DeviceEvent.CreateHeader());
        RaisePropertyChanged("Events");
    }
}
