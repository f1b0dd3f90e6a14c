using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Helpers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BrilaDex.GUI.Models;

/// <summary>
/// The FileSettings model class
/// </summary>
public class FileSettings : IDeepClonable<FileSettings>, INotifyPropertyChanged
{
    #region Fields
    private LinkedList<string> _recentFiles;
    private string _editorPath;
    private string _gCodeExtensions;
    private string _bugReportPath;
    private long _maxGcodeSizeForHeuristic;
    #endregion Fields

    #region Properties
    /// <summary>
    /// Indicator if any property changed (for db saving reasons)
    /// </summary>
    public bool AreChanged { get; set; }

    /// <summary>
    /// THE maximum size in byte that a gcode file must have in order to
    /// try guess if its encoded in UTF-8 or not.
    /// </summary>
    public long MaxGcodeSizeForHeuristic
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _maxGcodeSizeForHeuristic;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            if (_maxGcodeSizeForHeuristic != value)
            {
                _maxGcodeSizeForHeuristic = value;
                // AreChanged is set before the event is raised, so handlers already see the
                // pending change; assigning an equal value leaves both untouched.
                AreChanged = true;
                PropertyChanged.Raise(this, nameof(MaxGcodeSizeForHeuristic));
            }
        }
    }

    /// <summary>
    /// The complete filenameand path of the log file to report the user a bug
    /// </summary>
    public string BugReportPath
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _bugReportPath;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // String inequality compares contents, so assigning an equal path held in a different
            // string instance counts as no change.
            if (_bugReportPath != value)
            {
                _bugReportPath = value;
                AreChanged = true;
                PropertyChanged.Raise(this, nameof(BugReportPath));
            }
        }
    }

    /// <summary>
    /// The gcode filename extensions to search for in a folders when 
    /// navigated to a folder inside this softwares browsing pages
    /// </summary>
    public string GCodeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _gCodeExtensions;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            if (_gCodeExtensions != value)
            {
                _gCodeExtensions = value;
                AreChanged = true;
                PropertyChanged.Raise(this, nameof(GCodeExtensions));
            }
        }
    }

    /// <summary>
    /// The the editor path(filename + location) for Gcode Editing
    /// </summary>
    public string EditorPath
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _editorPath;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            if (_editorPath != value)
            {
                _editorPath = value;
                AreChanged = true;
                PropertyChanged.Raise(this, nameof(EditorPath));
            }
        }
    }

    /// <summary>
    /// The recent access fiels list
    /// </summary>
    public LinkedList<string> RecentFiles
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _recentFiles;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // This compares list references, so changing the current list in place (for example
            // AddFirst or Remove) neither sets AreChanged nor raises the event; only assigning a
            // different list instance does.
            if (_recentFiles == value) return;
            _recentFiles = value;
            AreChanged = true;
            PropertyChanged.Raise(this, nameof(RecentFiles));
        }
    }
    #endregion Properties

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="FileSettings"/> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FileSettings()
    {
        // Only the size limit gets a non-empty default; the strings start empty rather than null,
        // and the list starts empty.
        _maxGcodeSizeForHeuristic = PMConstants.MaxGcodeFileSizeForHeuristicEncodingDetection;
        _gCodeExtensions = string.Empty;
        _editorPath = string.Empty;
        _recentFiles = new LinkedList<string>();
        _bugReportPath = string.Empty;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FileSettings"/> class for deep clone purposes.
    /// </summary>
    /// <param name="obj">The object we want to deep clone</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private FileSettings(FileSettings obj)
    {
        // The clone always starts unchanged, even when the source has pending changes, and it
        // starts with no PropertyChanged subscribers of its own.
        AreChanged = false;
        _editorPath = obj._editorPath;
        _gCodeExtensions = obj._gCodeExtensions;
        // The clone gets its own list holding the same entries, so adding or removing recent files
        // on the clone leaves the source list untouched; the strings themselves can be shared
        // because they are immutable.
        _recentFiles = new LinkedList<string>(obj._recentFiles);
        _bugReportPath = obj._bugReportPath;
        _maxGcodeSizeForHeuristic = obj._maxGcodeSizeForHeuristic;
    }
    #endregion Constructors

    #region Methods
    /// <summary>
    /// Deep clones the object..
    /// </summary>
    /// <returns>The object as a deep clone</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FileSettings DeepClone() => new FileSettings(this);
    #endregion Methods

    #region Event Handling
    /// <summary>
    /// Property changed event handler
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion Event Handling
}
