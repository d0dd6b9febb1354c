using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace LorleFen.Shared.Common
{
  /// <summary>
  /// Manages writing trace files to a log
  /// </summary>
  public class QTrace
  {
    /// <summary>
    /// Keyed by trace name with the default case-sensitive comparer; all trace names share the one
    /// singleton instance.
    /// </summary>
    Dictionary<string, QTraceFile> traceFiles;
    private bool tracingEnabled;
    private string tracePath = "";
    private string traceFileName = "";
    /// <summary>
    /// Static, so every static entry point shares one lock around the singleton's state.
    /// </summary>
    private static readonly object locker = new object();

    /// <summary>
    /// A singleton class that manages a list of open TraceFiles
    /// </summary>
    public QTrace()
    {
      traceFiles = new Dictionary<string, QTraceFile>();
      tracingEnabled = false;
    }


    public static bool TracingEnabled
    {
      get 
      {
        lock (locker)
        {
          return QSingleton<QTrace>.Instance.GetTracingEnabled();
        }      
      }
      set
      {
        lock (locker)
        {
          QSingleton<QTrace>.Instance.SetTracingEnabled(value);
        }
      }
    }


    public static void SetTraceLocation(string path, string traceFileName)
    {
      Assembly callingAssembly = System.Reflection.Assembly.GetCallingAssembly();

      // Make sure that this method is not being called from within the current 
      // executing assembly
      if (callingAssembly == System.Reflection.Assembly.GetExecutingAssembly()) throw new ApplicationException("This method should not be called from the current assembly.");

      // A call from inside this assembly would make it the "calling assembly", which is why such
      // calls are rejected above.
      lock (locker)
      {
        QSingleton<QTrace>.Instance.UpdateTraceFilesPath(callingAssembly, path, traceFileName);
      }
    }


    public static IQTraceFile GetTraceFile(string traceName)
    {
      lock (locker)
      {
        return QSingleton<QTrace>.Instance.GetTraceFileByName(Assembly.GetCallingAssembly(), traceName);
      }
    }


    public IQTraceFile GetTraceFileByName(Assembly callingAssembly, string traceName)
    {
      QTraceFile traceFile;

      // If the file doesn't exist in the collection, create it
      if (traceFiles.TryGetValue(traceName, out traceFile) == false)
      {
        // A new file first gets the default path. Then any stored location is applied to every
        // file, and the file takes the current global enabled flag.
        traceFile = new QTraceFile(this, traceName);
        traceFiles.Add(traceName, traceFile);

        // Set the default path for it
        SetTraceFileDefaultPath(callingAssembly, traceFile);

        // If tracePath has been specified
        if (tracePath != "")
          UpdateTraceFilesPath(callingAssembly, tracePath, traceFileName);

        traceFile.Enabled = tracingEnabled;
      }

      return traceFile;
    }

    private bool GetTracingEnabled()
    {
      return tracingEnabled;
    }

    private void SetTracingEnabled(bool value)
    {
      // Propagated to all existing files. Files created later copy the flag when they are created.
      tracingEnabled = value;

      foreach (QTraceFile tf in traceFiles.Values)
      {
        tf.Enabled = tracingEnabled;
      }
    }


    private string GetDefaultTracePath(Assembly callingAssembly)
    {
      // The directory of the process's main executable.
      return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
    }

    private void SetTraceFileDefaultPath(Assembly callingAssembly, QTraceFile traceFile)
    {
      // Check the data
      if (callingAssembly == null)
        throw new ArgumentNullException("The callingAssembly parameter must be specified");

      string directory = tracePath;
      if (directory == "")
      {
        directory = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
      }

      // The name is the assembly's FullName, which includes version, culture and key token, plus
      // ".log".
      traceFile.FileName = Path.Combine(directory, callingAssembly.FullName + ".log");
    }


    private void UpdateTraceFilesPath(Assembly callingAssembly, string directory, string traceFileName)
    {
      // Validate the paths are not (null)
      if (directory == null || directory == "")
        directory = GetDefaultTracePath(callingAssembly);

      // Stored so that files created later are moved to the same place.
      tracePath = directory;
      this.traceFileName = traceFileName;

      foreach (QTraceFile tf in traceFiles.Values)
      {
        // If we weren't given a file name then just use the last component of the
        // original file path
        string file;
        // A non-empty name gives every trace file that same name in the directory.
        if (traceFileName != "")
        {
          file = traceFileName;
        }
        else
        {
          // Keeps each file's current name, e.g. X.log moves to directory\X.log.
          file = Path.GetFileName(tf.FileName);
        }

        // Re-compile the path
        tf.FileName = Path.Combine(directory, file);
      }
    }
  }
}
