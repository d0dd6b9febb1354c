/*
 * Tests small wrappers: pointer creation, process start with and without waiting, the exceptions
 * thrown on failed starts, and a shared generic instance.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using LorleFen.Shared.Common;
using Xunit;

namespace EvvoFen.Tests
{
  public class MiscTests
  {
    [Fact]
    public void CreatesAPointerFromALong()
    {
      // The value needs more than 32 bits, so the round trip checks that the high part is kept.
      Assert.Equal(0x100000001L, QPointer.CreateIntPtr(0x100000001L).ToInt64());
    }

    [Fact]
    public void StartsAProcessAndWaits()
    {
      // In waiting mode the call returns after exit, so HasExited holds and the shell's exit code
      // can be read at once.
      Process exited = QProcess.CreateProcess("sh", "-c \"exit 3\"", QProcess.WaitForProcess.WaitUntilProcessExits);
      Assert.True(exited.HasExited);
      Assert.Equal(3, exited.ExitCode);

      // With DontWaitForProcess the test waits on its own before reading ExitCode.
      Process started = QProcess.CreateProcess("sh", "-c \"exit 4\"", true, QProcess.WaitForProcess.DontWaitForProcess);
      started.WaitForExit();
      Assert.Equal(4, started.ExitCode);
    }

    [Fact]
    public void ProcessErrorsSayWhatFailed()
    {
      Assert.Throws<FileNotFoundException>(() => QProcess.CreateProcess("/no/such/program", "", QProcess.WaitForProcess.WaitUntilProcessExits));

      string notExecutable = Path.GetTempFileName();
      // The temp file exists but cannot be run. The failure arrives as ApplicationException, with
      // the Win32Exception from the start attempt as its inner exception.
      ApplicationException denied = Assert.Throws<ApplicationException>(() => QProcess.CreateProcess(notExecutable, "", QProcess.WaitForProcess.WaitUntilProcessExits));
      Assert.IsType<Win32Exception>(denied.InnerException);
      File.Delete(notExecutable);
    }

    [Fact]
    public void SharesOneInstance()
    {
      Assert.NotNull(QSingleton<Stopwatch>.Instance);
      Assert.Same(QSingleton<Stopwatch>.Instance, QSingleton<Stopwatch>.Instance);
    }
  }
}
