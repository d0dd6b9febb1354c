using System;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;

namespace LorleFen.Shared.Common
{

	/// <summary>
	/// Starts external processes, with an optional wait, and maps common start failures to .NET
	/// exceptions.
	/// </summary>
	public class QProcess
	{
		public enum WaitForProcess
		{
			DontWaitForProcess,
			WaitForGuiProcessToIdle,
			WaitUntilProcessExits
		}

    // Win32 error codes
    private const int ERROR_FILE_NOT_FOUND = 2;
    private const int ERROR_ACCESS_DENIED = 5;

    // The error code that .NET reports for access denied on Linux and macOS (EACCES)
    private const int EACCES = 13;

    /// <summary>
    /// Creates a new process
    /// </summary>
    /// <param name="fileName">The filename of the process.</param>
    /// <param name="arguments">The arguments to supply to the process</param>
    /// <param name="waitType">Whether this method should wait for the process to finish before returning</param>
    public static Process CreateProcess(string fileName, string arguments, WaitForProcess waitType) 
    {
      return CreateProcess(fileName, arguments, false, waitType);
    }

    /// <summary>
    /// Creates a new process
    /// </summary>
    /// <param name="fileName">The filename of the process.</param>
    /// <param name="arguments">The arguments to supply to the process</param>
    /// <param name="createNoWindow">Whether to create the process with CreateNoWindow.</param>
    /// <param name="waitType">Whether this method should wait for the process to finish before returning</param>
    public static Process CreateProcess(string fileName, string arguments, bool createNoWindow, WaitForProcess waitType)
    {
      // The caller owns the returned Process and its handle.
      Process process = new Process();

      // Only Win32Exception is translated. Any other native code is rethrown with its original
      // stack.
      try
      {
        // Set up process start parameters for a new GUI app
        process.StartInfo.FileName = fileName;
        process.StartInfo.Arguments = arguments;

        // Controls the creation of a console process
        process.StartInfo.CreateNoWindow = createNoWindow;

        // Create the process
        process.Start();

        // Should we wait for it to finish?
        switch (waitType)
        {
          case WaitForProcess.DontWaitForProcess:
            break;

          case WaitForProcess.WaitForGuiProcessToIdle:
            // WaitForInputIdle throws InvalidOperationException for a process with no GUI message
            // loop, and that exception is not caught here.
            process.WaitForInputIdle();
            break;

          case WaitForProcess.WaitUntilProcessExits:
            // Blocks the caller with no timeout.
            process.WaitForExit();
            break;
        }

        return process;
      }
      // Errors code from http://msdn.microsoft.com/library/default.asp?url=/library/en-us/debug/base/system_error_codes__0-499_.asp
      catch (Win32Exception winException)
      {
        // 2 - ERROR_FILE_NOT_FOUND
        if (winException.NativeErrorCode == ERROR_FILE_NOT_FOUND)
        {
          // The original exception is kept as the inner exception so the native code is not lost.
          throw new FileNotFoundException(string.Format("Could not find the file \"{0}\".", fileName), fileName, winException);
        }

        // 5 - ERROR_ACCESS_DENIED
        if (winException.NativeErrorCode == (OperatingSystem.IsWindows() ? ERROR_ACCESS_DENIED : EACCES))
        {
          // The native code for access denied differs by platform, so the constant is chosen at
          // run time.
          throw new ApplicationException(string.Format("Access Denied : Unable to start the process \"{0}\".", fileName), winException);
        }

        // Something else entirely - just re-throw the Win32 exception
        throw;
      }
    }
	}
}
