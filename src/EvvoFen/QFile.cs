using System;
using System.IO;


namespace LorleFen.Shared.Common
{
  /// <summary>
  /// File system helpers built on System.IO.
  /// </summary>
  public class QFile
  {
    /// <summary>
    /// Returns all the files in a particular directory
    /// </summary>
    /// <param name="directory">The directory to search for files in</param>
    /// <param name="fileMask">The file mask to use - e.g. '*.txt'</param>
    /// <param name="recursive">'True' to search recursively - i.e. also find files in sub-directories </param>
    public static FileInfo[] FindFiles(string directory, string fileMask, bool recursive)
    {
      // Check the data
      if (Directory.Exists(directory) == false) throw new DirectoryNotFoundException(string.Format("The directory \"{0}\" does not exist", directory));

      FileInfo[] files;
      // With recursive set, a large tree is fully enumerated before anything is returned.
      DirectoryInfo di = new DirectoryInfo(directory);

      // If we're recursive then we need to search all sub-directories
      if (recursive == true)
        files = di.GetFiles(fileMask, SearchOption.AllDirectories);
      else
        files = di.GetFiles(fileMask, SearchOption.TopDirectoryOnly);

      return files;
    }


    /// <summary>
    /// Returns the immediate parent folder of the folder path supplied
    /// </summary>
    /// <param name="directory">The folder path to return the parent from</param>
    /// <param name="parentDirectory">The parent returned</param>
    /// <returns>True if a parent is found, false if the folder is the parent folder at the top of the file tree</returns>
    public static bool GetParentDirectory(string directory, out string parentDirectory)
    {
      // Add a trailing slash just to make sure that the directory is treated like a directory
      if (directory.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
        directory += Path.DirectorySeparatorChar;

      // The result stays empty whenever false is returned. A null directory throws earlier, at
      // EndsWith.
      parentDirectory = "";

      // Check the data
      if (Directory.Exists(directory) == false) throw new DirectoryNotFoundException(string.Format("The directory \"{0}\" does not exist.", directory));

      // Ok so it exists - let's do it.
      DirectoryInfo di = new DirectoryInfo(directory);

      // Get the parent
      DirectoryInfo parent = di.Parent;
      // A root directory has no Parent, so it returns false.
      if (parent == null || parent.Exists == false) return false;

      parentDirectory = parent.FullName;
      return true;
    }

    /// <summary>
    /// Takes an array of FileInfo objects and returns an array of string objects representing their path
    /// </summary>
    public static string[] FileInfoToString(FileInfo[] fileInfo)
    {
      // The output order matches the input. A null array or element throws.
      string[] returnStrings = new string[fileInfo.Length];

      for (int i = 0; i < fileInfo.Length; i++)
      {
        returnStrings[i] = fileInfo[i].FullName;
      }

      return returnStrings;
    }
  }
}
