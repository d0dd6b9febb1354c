/*
 * Tests QFile against a throwaway folder tree holding two text files at different depths and one
 * log file. It covers file search with and without recursion, parent lookup, and missing folders.
 */
using System;
using System.IO;
using LorleFen.Shared.Common;
using Xunit;

namespace EvvoFen.Tests
{
  public class FileTests
  {
    [Fact]
    public void FindsFilesAndParentFolders()
    {
      string root = Directory.CreateTempSubdirectory().FullName;
      string sub = Directory.CreateDirectory(Path.Combine(root, "sub")).FullName;
      File.WriteAllText(Path.Combine(root, "a.txt"), "");
      File.WriteAllText(Path.Combine(root, "b.log"), "");
      File.WriteAllText(Path.Combine(sub, "c.txt"), "");

      // A non-recursive search sees only a.txt. Recursion adds sub/c.txt, and b.log never matches
      // the pattern.
      Assert.Equal(new[] { Path.Combine(root, "a.txt") }, QFile.FileInfoToString(QFile.FindFiles(root, "*.txt", false)));
      Assert.Equal(2, QFile.FindFiles(root, "*.txt", true).Length);

      string parent;
      Assert.True(QFile.GetParentDirectory(sub, out parent));
      Assert.Equal(root, parent);
      // A path root has no parent, so false comes back.
      Assert.False(QFile.GetParentDirectory(Path.GetPathRoot(root), out parent));
      Directory.Delete(root, true);
    }

    [Fact]
    public void MissingFoldersThrow()
    {
      string parent;
      string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      Assert.Throws<DirectoryNotFoundException>(() => QFile.FindFiles(missing, "*", false));
      Assert.Throws<DirectoryNotFoundException>(() => QFile.GetParentDirectory(missing, out parent));
    }
  }
}
