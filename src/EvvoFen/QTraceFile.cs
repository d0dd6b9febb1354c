using System;
using System.IO;
using System.Threading;

namespace LorleFen.Shared.Common
{
  /// <summary>
  /// A named trace that appends time-stamped, indented messages to the log at FileName.
  /// </summary>
  public class QTraceFile : IQTraceFile
  {
    // Several trace files may share one log, so each write opens, appends and closes it under this lock
    private static readonly object fileLocker = new object();
    private bool enabled;
    private string name;
    /// <summary>
    /// Stays empty until the owning QTrace assigns FileName.
    /// </summary>
    private string fileName = "";
    private int indentLevel;

    /// <summary>
    /// Creates a trace file; the owning QTrace sets its FileName and Enabled
    /// </summary>
    public QTraceFile(QTrace owner, string traceName)
    {
      // Only the name is kept; the owner is not stored.
      name = traceName;
    }

    /// <summary>
    /// Whether to actually add trace events to the file or not.
    /// </summary>
    public bool Enabled
    {
      get { return enabled; }
      set { enabled = value; }
    }

    /// <summary>
    /// The name of the trace file
    /// </summary>
    public string Name
    {
      get { return name; }
    }

    /// <summary>
    /// The full path to the trace file.
    /// </summary>
    public string FileName
    {
      get { return fileName; }
      set { fileName = value; }
    }

    /// <summary>
    /// Adds a trace message to the trace file
    /// </summary>
    public void AddMessage(string msg)
    {
      AddMessage(msg, false);
    }

    /// <summary>
    /// Adds a trace message to the trace file, with the current thread's id and name if asked
    /// </summary>
    public void AddMessage(string msg, bool includeThreadInfo)
    {
      // Returns before any formatting or file access, so a disabled trace never creates the log
      // file.
      if (enabled == false) return;

      string threadInfo = "";
      if (includeThreadInfo == true)
      {
        Thread thread = Thread.CurrentThread;
        // Gives e.g. " [Thread 5 Worker]", or " [Thread 5]" when the thread has no name.
        threadInfo = string.Format(" [Thread {0}{1}]", thread.ManagedThreadId, thread.Name == null ? "" : " " + thread.Name);
      }

      // Local time to the millisecond, then name, thread info, one tab per indent level and the
      // message; at indent 2 this ends "Main: \t\ttwo".
      string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}: {3}{4}", DateTime.Now, name, threadInfo, "".PadLeft(indentLevel, '\t'), msg);

      lock (fileLocker)
      {
        // The lock is static, so it orders writes from every trace file in this process.
        // AppendAllText creates the file if it is missing.
        File.AppendAllText(fileName, line + Environment.NewLine);
      }
    }

    /// <summary>
    /// Increases the indent level of the trace file
    /// </summary>
    public void Indent()
    {
      // There is no upper bound on the indent level.
      indentLevel++;
    }

    /// <summary>
    /// Decreases the indent level of the trace file
    /// </summary>
    public void Unindent()
    {
      // The level never goes below zero, so an extra Unindent does nothing.
      if (indentLevel > 0) indentLevel--;
    }

    /// <summary>
    /// Resets the indent level of the trace file to zero
    /// </summary>
    public void ResetIndent()
    {
      indentLevel = 0;
    }
  }
}
