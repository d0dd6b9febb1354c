namespace LorleFen.Shared.Common
{
  /// <summary>
  /// The interface for a trace file object. This allows items to be written
  /// to a log file
  /// </summary>
  public interface IQTraceFile
  {
    /// <summary>
    /// Whether to actually add trace events to the file or not.
    /// </summary>
    bool Enabled { get; set; }


    /// <summary>
    /// The name of the trace file
    /// </summary>
    string Name { get; }


    /// <summary>
    /// The full path to the trace file.
    /// </summary>
    string FileName { get; set; }


    /// <summary>
    /// Adds a trace message to the trace file
    /// </summary>
    void AddMessage(string msg);


    /// <summary>
    /// Adds a trace message to the trace file
    /// </summary>
    void AddMessage(string msg, bool includeThreadInfo);
    

    /// <summary>
    /// Increases the indent level of the trace file
    /// </summary>
    void Indent();


    /// <summary>
    /// Decreases the indent level of the trace file
    /// </summary>
    void Unindent();


    /// <summary>
    /// Resets the indent level of the trace file to zero
    /// </summary>
    void ResetIndent();
  }
}
