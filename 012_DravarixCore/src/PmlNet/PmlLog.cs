/*
 * Static logger that prefixes each message with its level and sends it to the console and to
 * PmlCommands.WriteLine. It can also send it to two files, each opened in append mode per message.
 * The temp file is written only while WriteLogFile is set, and the debug file whenever
 * DebugLogFilePath is non-null. Debug messages are dropped unless PrintDebugMessages is set.
 */
using System;
using System.IO;
using static Dravarix.Core.App.Addin;

namespace Dravarix.Core.PmlNet;

public class PmlLog
{
    private static string? _tempFilePath;
    private static string? _debugLogDir;

    /// <summary>
    /// Built from Customer on first use and then cached, so a later change of Customer keeps the
    /// old file name.
    /// </summary>
    private static string TempFilePath =>
        _tempFilePath ?? (_tempFilePath = Path.Combine(Path.GetTempPath(), $"Dravarix.{Customer ?? "Error"}.Log.txt"));

    public static bool WriteLogFile { get; set; } = false;
    
    //  _____          ______  _    _  _____ 
    // |  __ \   /\   |  ____|| |  | |/ ____|
    // | |  | | /  \  | |__   | |  | | |  __ 
    // | |  | |/ /\ \ |  __|  | |  | | | |_ |
    // | |__| / ____ \| |____ | |__| | |__| |
    // |_____/_/    \_\______| \____/ \_____|
    //        
    public static string DebugLogDir
    {
        get
        {
            // Every read writes this notice before returning the stored value, which is null until
            // the setter has run.
            PmlCommands.WriteLine(
                "Debug logging called outside of Debug code. Please notify the developers.");
            return _debugLogDir!;
        }
        set
        {
            // Setting it also derives the temp subfolder and creates it if missing.
            _debugLogDir = value;
            DebugTempLogDir = Path.Combine(value, "temp");
            if (!Directory.Exists(DebugTempLogDir))
            {
                Directory.CreateDirectory(DebugTempLogDir);
            }
        }
    }

    public static string? DebugTempLogDir { get; private set; }
    public static string? DebugLogFilePath { get; set; }

    public static void ClearAdditionalLogFile()
    {
        // File.Exists returns false for null, so nothing happens while DebugLogFilePath is unset.
        if (File.Exists(DebugLogFilePath))
        {
            File.Delete(DebugLogFilePath!);
        }
    }

    public static bool PrintDebugMessages { get; set; } = false;
    
    /// <summary>
    /// The level methods pass strings, so they bind to this private overload and not to
    /// Print(object).
    /// </summary>
    private static void Print(string message)
    {
        Console.WriteLine(message);
        PmlCommands.WriteLine(message);
        if (WriteLogFile)
        {
            using StreamWriter writer = new StreamWriter(TempFilePath, true, System.Text.Encoding.UTF8);
            writer.WriteLine(message);
        }
        if (DebugLogFilePath != null)
        {
            using StreamWriter writer = new StreamWriter(DebugLogFilePath, true, System.Text.Encoding.UTF8);
            writer.WriteLine(message);
        }
    }

    public static void Debug(object message)
    {
        if (!PrintDebugMessages) return;
        Print($"Debug: {message}");
    }

    internal static void Catalog(object message)
    {
        Print($"Catalog issue: {message}");
    }

    public static void Info(object message)
    {
        Print($"Info: {message}");
    }

    public static void Warning(object message)
    {
        Print($"Warning: {message}");
    }

    public static void Error(object message)
    {
        Print($"Error: {message}");
    }

    public static void Print(object message)
    {
        // A null message throws here when ToString is called.
        Print(message.ToString()!);
    }
}
