using System;
using Dravarix.Base.Tools.WindowsForms;

namespace Dravarix.Base.Tools.Templates;

/// <summary>
/// Static place to save some flags and configurable properties for the template ribbons.
/// </summary>
public static class TemplatesFeatures
{
    #region Templates Entries

    /// <summary>
    /// Flag to switch if supports may be added or only removed via the template ribbon.
    /// </summary>
    public static Boolean AllowAddSupports { get; set; } = false;

    /// <summary>
    /// Flag to switch if typicals may be used.
    /// </summary>
    public static Boolean WithTypicals { get; set; } = false;

    #endregion

    #region OneClick Entries

    /// <summary>
    /// Switch for state of OneClick toggle.
    /// </summary>
    public static Boolean AllowQuickConnect { get; set; } = false;

    /// <summary>
    /// List of available QuickConnectStates configurations.
    /// </summary>
    public static QuickConnectStates[] AvailableQuickConnectConfigurations { get; set; } = System.Array.Empty<QuickConnectStates>();

    /// <summary>
    /// Selected configuration of the QuickConnectStates.
    /// </summary>
    public static QuickConnectStates SelectedQuickConnectStatesOrNull { get; set; } = null;

    /// <summary>
    /// Default search area around mouse position for the OneClick detection.
    /// </summary>
    public static Double DefaultQuickConnectSearchArea { get; set; } = 250;

    #endregion

    #region Template components

    /// <summary>
    /// Flag to switch if a template may be disabled.
    /// </summary>
    public static Boolean AllowTemplateDisabling { get; set; } = false;

    /// <summary>
    /// Flag to switch if lock arrows must be shown.
    /// </summary>
    public static Boolean ShowGirderLockArrows { get; set; } = false;

    /// <summary>
    /// Flag to switch if a girder rotation is possible.
    /// </summary>
    public static Boolean ShowRotateControl { get; set; } = false;

    /// <summary>
    /// Flag to switch if attas may be deleted and girders become raws or not.
    /// </summary>
    public static Boolean WithDeleteAttaOption { get; set; } = false;

    #endregion

    #region Common values / distances

    /// <summary>
    /// Length of default additional segment to the pillar (must be SC100 or larger).
    /// </summary>
    public static Double DefaultPillarLength { get; set; } = 1000;

    /// <summary>
    /// Default length of a short segment.
    /// </summary>
    public static Double DefaultShortLength { get; set; } = 500;

    /// <summary>
    /// Default traverse distance.
    /// </summary>
    public static Double DefaultTraverseDistance { get; set; } = 750;

    /// <summary>
    /// Minimum overlap length of two girders that will establish a longitudinal connection.
    /// </summary>
    public static Double ShortOverlapLength { get; set; } = 100;

    #endregion
}
