using System;
using System.Text;
using System.Reflection;

namespace LorleFen.Shared.Common
{
  /// <summary>
  /// Summary description for QReflector.
  /// </summary>
  public class QReflector
  {
    public static string GetPropertyValuesOfObject(object obj)
    {
      return GetPropertyValuesOfObject(obj, false, null);
    }

    public static string GetPropertyValuesOfObject(object obj, bool autoIndent)
    {
      return GetPropertyValuesOfObject(obj, autoIndent, null);
    }

    /// <summary>
    /// Omitted names match exactly and case-sensitively. Static properties are never listed, but
    /// non-public instance ones are.
    /// </summary>
    public static string GetPropertyValuesOfObject(object obj, bool autoIndent, params string[] propertyNamesToOmit)
    {
      int indentCount = 1;

      if( autoIndent==true )
      {
        // Work out how many stacks away from this method the parent was called from?
        System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
        // Frame 0 is this method. Each deeper frame running this same overload adds a tab, so
        // nested calls made while printing a value indent one level further.
        System.Diagnostics.StackFrame thisFrame = stackTrace.GetFrame(0);
        System.Reflection.MethodBase thisMethod = thisFrame.GetMethod();

        for( int i = 1; i < stackTrace.FrameCount; i++ )
        {
          thisFrame = stackTrace.GetFrame(i);
          // Only the three-argument overload is counted; the shorter overloads are different
          // methods.
          if( thisFrame.GetMethod().Equals(thisMethod) )
            indentCount++;
        }
      }

      // Get the indent string
      string indent = "".PadLeft(indentCount, '\t');

      // create return string
      StringBuilder output = new StringBuilder();
      output.Append(indent + "Properties:\r\n");

      // Get each of the properties on the object and print them
      System.Reflection.PropertyInfo[] properties = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      for( int i = 0; i < properties.Length; i++ )
      {
        PropertyInfo currPropInfo = properties[i];

        // Don't do any we've been told to omit
        if( propertyNamesToOmit != null && Array.IndexOf<string>(propertyNamesToOmit, currPropInfo.Name) > -1 )
          continue;

        // If we can't read it, or it needs an index (an indexer), don't try
        if( currPropInfo.CanRead == true && currPropInfo.GetIndexParameters().Length == 0 )
        {
          // Get the value of the property
          object value = currPropInfo.GetValue(obj, null);
          string propValue = value == null ? "" : value.ToString();
          // Trailing line breaks are trimmed so nested output inserts no blank lines.
          propValue = propValue.TrimEnd(new char[] { '\r', '\n' });

          output.AppendLine(string.Format(indent + "{0} = {1}", currPropInfo.Name, propValue));
        }
      }

      return output.ToString().TrimEnd(new char[] { '\r', '\n' });
    }
  }
}
