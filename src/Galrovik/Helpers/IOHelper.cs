/*
 * Moves a file into a folder under its own name, and lists a directory's files whose names end in
 * any of the given extensions.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace Galrovik.Helpers
{
  public static class IOHelper
  {
    public static void MoveFileToFolder(string filePath, string destinationFolder)
    {
      var fileName = Path.GetFileName(filePath);
      var destinationPath = Path.Combine(destinationFolder, fileName);
      File.Move(filePath, destinationPath);
    }

    public static string[] GetFilesByExtension(string directoryPath, SearchOption searchOption, params string[] extensions)
    {
      List<string> files = new List<string>();
      foreach (var extension in extensions)
      {
        // Both "txt" and ".txt" are accepted. The EndsWith filter drops names that the wildcard
        // pattern also matches with a longer extension, and a repeated extension lists its files
        // twice.
        string searchExtension = extension.StartsWith(".") ? extension : "." + extension;
        var results = Directory.GetFiles(directoryPath, "*" + searchExtension, searchOption).Where(e => e.EndsWith(searchExtension, StringComparison.OrdinalIgnoreCase));
        files.AddRange(results);
      }
      return files.ToArray();
    }
  }
}
