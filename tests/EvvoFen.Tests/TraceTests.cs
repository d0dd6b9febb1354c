/*
 * Tests the process-wide QTrace and the trace files it hands out. Each test sets the location and
 * TracingEnabled itself before use, because these persist between tests. The tests cover shared
 * logs with per-file indentation, the global and per-file enabled switches, and the refusal of a
 * trace location set from inside the library.
 */
using System;
using System.IO;
using System.Reflection.Emit;
using System.Threading;
using LorleFen.Shared.Common;
using Xunit;

namespace EvvoFen.Tests
{
  /// <summary>
  /// QTrace is one process-wide singleton, so every test that touches it lives in this class.
  /// </summary>
  public class TraceTests
  {
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own temp folder.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    [Fact]
    public void WritesIndentedMessagesToTheLog()
    {
      QTrace.SetTraceLocation(folder, "shared.log");
      QTrace.TracingEnabled = true;
      IQTraceFile trace = QTrace.GetTraceFile("Main");
      IQTraceFile other = QTrace.GetTraceFile("Other");

      // Indentation belongs to each trace file. Main's two indents give "two" two tabs, while
      // Other, writing into the same log, has none. After one Unindent, "four" has one tab.
      trace.AddMessage("one");
      trace.Indent();
      trace.Indent();
      trace.AddMessage("two", true);
      trace.Unindent();
      other.AddMessage("three");
      trace.AddMessage("four");
      trace.ResetIndent();
      // Unindent at zero leaves the level at zero, so "five" has no tab.
      trace.Unindent();
      trace.AddMessage("five");

      Assert.Equal("Main", trace.Name);
      Assert.Equal(Path.Combine(folder, "shared.log"), trace.FileName);
      string[] lines = File.ReadAllLines(trace.FileName);
      Assert.Equal(5, lines.Length);
      Assert.EndsWith(" Main: one", lines[0]);
      Assert.Contains(" Main [Thread " + Thread.CurrentThread.ManagedThreadId, lines[1]);
      Assert.EndsWith("]: \t\ttwo", lines[1]);
      Assert.EndsWith(" Other: three", lines[2]);
      Assert.EndsWith(" Main: \tfour", lines[3]);
      Assert.EndsWith(" Main: five", lines[4]);
    }

    [Fact]
    public void WritesNothingWhileTracingIsOff()
    {
      QTrace.SetTraceLocation(folder, "");
      QTrace.TracingEnabled = true;
      IQTraceFile trace = QTrace.GetTraceFile("Quiet");
      // Turning the global flag off after the file was handed out still disables it, as the
      // Enabled assert shows.
      QTrace.TracingEnabled = false;
      trace.AddMessage("hidden");
      Assert.False(trace.Enabled);
      // A disabled AddMessage returns before any append, so the log file is never created.
      Assert.False(File.Exists(trace.FileName));

      // The per-file switch overrides the global one for this file.
      trace.Enabled = true;
      trace.AddMessage("shown");
      Assert.Equal(folder, Path.GetDirectoryName(trace.FileName));
      Assert.EndsWith("shown", File.ReadAllText(trace.FileName).TrimEnd());
    }

    [Fact]
    public void TheLibraryMayNotSetItsOwnTraceLocation()
    {
      // A method emitted into the library's module stands for a caller inside the library
      DynamicMethod call = new DynamicMethod("SetFromLibrary", null, new[] { typeof(string), typeof(string) }, typeof(QTrace).Module);
      ILGenerator il = call.GetILGenerator();
      // The two string arguments are pushed in order and passed straight to the static
      // SetTraceLocation.
      il.Emit(OpCodes.Ldarg_0);
      il.Emit(OpCodes.Ldarg_1);
      il.Emit(OpCodes.Call, typeof(QTrace).GetMethod("SetTraceLocation"));
      il.Emit(OpCodes.Ret);
      Action<string, string> setFromLibrary = (Action<string, string>)call.CreateDelegate(typeof(Action<string, string>));

      // Coming from the library's own module, the call is rejected with a fixed message.
      ApplicationException refused = Assert.Throws<ApplicationException>(() => setFromLibrary(folder, "x.log"));
      Assert.Equal("This method should not be called from the current assembly.", refused.Message);
    }
  }
}
