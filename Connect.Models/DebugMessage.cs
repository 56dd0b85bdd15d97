/*
 * Represents one colored, time-stamped, numbered debug line. The level picks a display color from
 * a static lookup table, and each new message takes the next number from a static counter that all
 * instances share. The copy constructor duplicates an existing message and keeps its number, color
 * and timestamp instead of drawing new ones.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Connect.Models.Enums;

namespace Connect.Models;

public class DebugMessage
{
    private Color _color = Color.Silver;
    private string _message = string.Empty;
    /// <summary>
    /// Local time taken when the object is created; the copy constructor overwrites it with the
    /// source message's time.
    /// </summary>
    private DateTime _timeStamp = DateTime.Now;
    /// <summary>
    /// A single counter for the whole class, so numbers rise across every message made through the
    /// main constructor.
    /// </summary>
    private static int _internalSeqNumber;
    private int _seqNumber;
    private DebugMessage_Levels _level = DebugMessage_Levels.ToolGenerated;
    private static Dictionary<DebugMessage_Levels, Color> _colorLookup = new()
    {
        {  DebugMessage_Levels.Unspecified, Color.White },
        { DebugMessage_Levels.Fatal, Color.Firebrick },
        { DebugMessage_Levels.Error, Color.Red },
        { DebugMessage_Levels.Warning, Color.Yellow },
        {  DebugMessage_Levels.Info, Color.White },
        { DebugMessage_Levels.Debug, Color.PowderBlue },
        { DebugMessage_Levels.Trace, Color.PaleGoldenrod },
        { DebugMessage_Levels.Custom, Color.Gold },
        { DebugMessage_Levels.ToolGenerated, Color.Silver },
    };
    public int SeqNumber
    {
        get => _seqNumber;
        set => _seqNumber = value;
    }
    public string Message
    {
        get => _message;
        set => _message = value;
    }
    public Color MessageColor => _color;
    public DateTime TimeStamp => _timeStamp;
    public DebugMessage_Levels MessageLevel
    {
        get => _level;
        set
        {
            // A level value that is missing from the table, such as an integer cast to the enum,
            // falls back to Unspecified and its color.
            if (_colorLookup.ContainsKey(value))
            {
                _color = _colorLookup[value];
                _level = value;
            }
            else
            {
                _color = _colorLookup[DebugMessage_Levels.Unspecified];
                _level = DebugMessage_Levels.Unspecified;
            }
        }
    }
    public DebugMessage(string message = "", DebugMessage_Levels colorKey = DebugMessage_Levels.ToolGenerated)
    {
        _message = message;
        // Unlike the MessageLevel setter, this path keeps an unknown key as the level and leaves
        // the color at default(Color).
        _colorLookup.TryGetValue(colorKey, out _color);
        _level = colorKey;
        // Wraps before the increment could overflow; after int.MaxValue - 1 is issued the counter
        // holds int.MaxValue, so the next message is numbered 0.
        if (_internalSeqNumber >= int.MaxValue)
        {
            _internalSeqNumber = 0;
        }
        _seqNumber = _internalSeqNumber++;
    }
    public DebugMessage(DebugMessage origMessage)
    {
        _seqNumber = origMessage.SeqNumber;
        _color = origMessage.MessageColor;
        _level = origMessage.MessageLevel;
        _message = origMessage.Message;
        _timeStamp = origMessage.TimeStamp;
    }
}
