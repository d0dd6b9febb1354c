using System;
using System.IO;
using LorleFen.Shared.Common;

namespace EvvoFen.Example
{
  /// <summary>
  /// Writes a short trace log into the folder given as the first argument and prints it.
  /// </summary>
  public class Program
  {
    public static int Main(string[] args)
    {
      if (args.Length != 1)
      {
        Console.Error.WriteLine("usage: dotnet run --project examples/EvvoFen.Example -- <folder>");
        return 1;
      }

      // Location and tracing are set before asking for the trace file, because the owning QTrace
      // gives each trace file its FileName and Enabled.
      QTrace.SetTraceLocation(args[0], "example.log");
      QTrace.TracingEnabled = true;

      IQTraceFile trace = QTrace.GetTraceFile("Example");
      trace.AddMessage("Starting");
      trace.Indent();
      trace.AddMessage("Loading");
      // Passing true adds the current thread's id and name to this line.
      trace.AddMessage("Working", true);
      trace.Unindent();
      trace.AddMessage("Done");

      Console.WriteLine(trace.FileName);
      // The whole log is printed, including lines from earlier runs that wrote to the same file.
      Console.Write(File.ReadAllText(trace.FileName));
      return 0;
    }
  }
}
