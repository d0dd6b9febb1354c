using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LorleFen.Shared.Common
{
  /// <summary>
  /// Static helpers for comparing, combining, slicing and reshaping arrays.
  /// </summary>
  public class QArray
  {
    public static bool AreArraysEqual<T>(T[] a, T[] b, out string reasonForInequality)
    {
      // Stays empty whenever true is returned; it is only filled in on the way to returning false.
      reasonForInequality = "";

      // Deal with any null arrays
      if (a == null && b == null) return true;
      if (a == null && b != null) { reasonForInequality = "Only one array is null."; return false; }
      if (a != null && b == null) { reasonForInequality = "Only one array is null."; return false; }

      // Compare content
      if (a.Length != b.Length) { reasonForInequality = "Arrays are of different length."; return false; }
      for (int i = 0; i < a.Length; i++)
      {
        // object.Equals treats two nulls as equal and otherwise uses the element's own Equals, so
        // nested arrays compare by reference.
        if (object.Equals(a[i], b[i]) == false)
        {
          reasonForInequality = string.Format("Array content differs for element {0}", i);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Checks row count before column count, so a 2x3 against a 3x2 reports the rows.
    /// </summary>
    public static bool AreArraysEqual<T>(T[,] a, T[,] b, out string reasonForInequality)
    {
      reasonForInequality = "";

      // Deal with any null arrays
      if (a == null && b == null) return true;
      if (a == null && b != null) { reasonForInequality = "Only one array is null."; return false; }
      if (a != null && b == null) { reasonForInequality = "Only one array is null."; return false; }

      // Compare content
      int aRows = QArray.Rows<T>(a);
      int bRows = QArray.Rows<T>(b);
      int aCols = QArray.Columns<T>(a);
      int bCols = QArray.Columns<T>(b);

      if (aRows != bRows) { reasonForInequality = "Arrays have a different number of rows."; return false; }
      if (aCols != bCols) { reasonForInequality = "Arrays have a different number of columns."; return false; }

      for (int i = 0; i < aRows; i++)
      {
        for (int j = 0; j < aCols; j++)
        {
          if (object.Equals(a[i, j], b[i, j]) == false)
          {
            reasonForInequality = string.Format("Array content differs for element [{0},{1}]", i, j);
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Both arrays must be non-null, non-empty and the same length; every failure throws the same
    /// exception type.
    /// </summary>
    private static void CheckArraySizes<T>(T[] a, T[] b)
    {
      if (a == null || b == null) throw new ArgumentNullException("Array argument cannot be null.");
      if (a.Length == 0 || b.Length == 0) throw new ArgumentNullException("Array argument must not be empty.");
      if (a.Length != b.Length) throw new ArgumentNullException("Array arguments must be the same length.");
    }

    /// <summary>
    /// Element-wise sum, e.g. {1, 2} + {3, 4} gives {4, 6}.
    /// </summary>
    public static double[] AddDoubleArrays(double[] a1, double[] a2)
    {
      CheckArraySizes<double>(a1, a2);
      double[] returnArray = new double[a1.Length];
      for (int i = 0; i < a1.Length; i++) returnArray[i] = a1[i] + a2[i];
      return returnArray;
    }

    /// <summary>
    /// Element-wise a1 minus a2, so order matters, e.g. {5, 3} - {1, 1} gives {4, 2}.
    /// </summary>
    public static double[] SubtractDoubleArrays(double[] a1, double[] a2)
    {
      CheckArraySizes<double>(a1, a2);
      double[] returnArray = new double[a1.Length];
      for (int i = 0; i < a1.Length; i++) returnArray[i] = a1[i] - a2[i];
      return returnArray;
    }

    /// <summary>
    /// Combines two arrays, duplications are added to the resulting array.
    /// </summary>
    public static T[] UnionArrays<T>(T[] a1, T[] a2)
    {
      // Keeps a1's elements first, then a2's, with duplicates kept. A null argument throws when
      // its Length is read.
      List<T> union = new List<T>(a1.Length + a2.Length);

      for (int i = 0; i < a1.Length; i++)
      {
        union.Add(a1[i]);
      }

      for (int j = 0; j < a2.Length; j++)
      {
        union.Add(a2[j]);
      }

      return union.ToArray();
    }

    /// <summary>
    /// Subtracts one FileInfo array from another
    /// </summary>
    public static FileInfo[] SubtractFileInfoArrays(FileInfo[] a1, FileInfo[] a2)
    {
      // Keeps a1's order and any repeats within a1, and drops an entry only on an exact,
      // case-sensitive FullName match in a2.
      List<FileInfo> difference = new List<FileInfo>();

      for (int i = 0; i < a1.Length; i++)
      {
        bool found = false;
        for (int j = 0; j < a2.Length; j++)
        {
          if (a1[i].FullName == a2[j].FullName)
          {
            found = true;
            break;
          }
        }
        if (!found)
        {
          difference.Add(a1[i]);
        }
      }

      return difference.ToArray();
    }

    /// <summary>
    /// Converts a simple (two dimensional) JaggedArray into a RectangularArray.
    /// The source array is treated as a T[row][column] array.
    /// </summary>
    public static T[,] JaggedArrayToRectangularArray<T>(T[][] data)
    {
      if (data == null) throw new ArgumentNullException("The data argument must not be null.");
      int rows = data.Length;
      if (rows == 0) throw new ArgumentException("The data argument must not be empty.");
      // Row 0 sets the required width, so checking starts at row 1. A null inner row throws when
      // its Length is read.
      for (int i = 1; i < data.Length; i++)
      {
        if (data[i].Length != data[0].Length) throw new ArgumentException("Each array within the data array must be the same length.");
      }

      // For example, two rows of three elements give a [2,3] array.
      T[,] returnData = new T[data.Length, data[0].Length];

      for (int i = 0; i < data.Length; i++)
      {
        for (int j = 0; j < data[0].Length; j++)
        {
          returnData[i, j] = data[i][j];
        }
      }

      return returnData;
    }

    /// <summary>
    /// Converts a one dimensional linear array (T[]) into a two dimensional rectangular array (T[x,y]).
    /// The linear array is treated as row-based.
    /// </summary>
    public static T[,] LinearArrayToRectangularArray<T>(T[] data)
    {
      if (data == null) throw new ArgumentNullException("The data argument must not be null.");
      int rows = data.Length;
      if (rows == 0) throw new ArgumentException("The data argument must not be empty.");

      // The result is always a single row, e.g. {a, b, c} becomes a [1,3] array.
      T[,] returnData = new T[1, data.Length];
      for (int i = 0; i < data.Length; i++)
        returnData[0, i] = data[i];

      return returnData;
    }

    /// <summary>
    /// Converts a simple (two dimensional) RectangularArray into a JaggedArray.
    /// The source array is treated as a T[row][column] array.
    /// </summary>
    public static T[][] RectangularArrayToJaggedArray<T>(T[,] data)
    {
      if (data == null) throw new ArgumentNullException("The data argument must not be null.");
      if (data.Length == 0) throw new ArgumentException("The data argument must not be empty.");

      int rows = data.GetUpperBound(0) - data.GetLowerBound(0) + 1;
      int cols = data.GetUpperBound(1) - data.GetLowerBound(1) + 1;

      T[][] returnData = new T[rows][];

      for (int i = 0; i < rows; i++)
      {
        returnData[i] = new T[cols];
        for (int j = 0; j < cols; j++)
        {
          returnData[i][j] = data[i, j];
        }
      }

      return returnData;
    }

    /// <summary>
    /// Returns the number of rows in a rectangular array
    /// </summary>
    public static int Rows<T>(T[,] data)
    {
      // The bounds difference gives the count, e.g. bounds 0..2 give 3 rows.
      return data.GetUpperBound(0) - data.GetLowerBound(0) + 1;
    }

    /// <summary>
    /// Returns the number of columns in a rectangular array
    /// </summary>
    public static int Columns<T>(T[,] data)
    {
      return data.GetUpperBound(1) - data.GetLowerBound(1) + 1;
    }

    /// <summary>
    /// Swaps the rows and columns of a rectangular array
    /// </summary>
    public static T[,] SwapRowsAndColumns<T>(T[,] data)
    {
      int rows = Rows<T>(data);
      int cols = Columns<T>(data);

      // The dimensions are swapped, so a 2x3 input gives a 3x2 output with [j,i] = [i,j].
      T[,] returnData = new T[cols, rows];
      for (int i = 0; i < rows; i++)
      {
        for (int j = 0; j < cols; j++)
        {
          returnData[j, i] = data[i, j];
        }
      }

      return returnData;
    }

    /// <summary>
    /// Validates that the startIndex and finishIndex are valid for the supplied array
    /// </summary>
    private static void TestArrayIndexValues<T>(T[] data, int startIndex, int finishIndex)
    {
      // finishIndex is inclusive and may equal startIndex. The checks run in this order, so the
      // first failing one sets the message.
      if (data == null) throw new ArgumentNullException("The data argument must not be null.");
      if (startIndex < data.GetLowerBound(0)) throw new ArgumentException(string.Format("The startIndex \"{0}\" is less than the lower-bound of the array \"{1}\"", startIndex, data.GetLowerBound(0)));
      if (finishIndex < data.GetLowerBound(0)) throw new ArgumentException(string.Format("The finishIndex \"{0}\" is less than the lower-bound of the array \"{1}\"", finishIndex, data.GetLowerBound(0)));
      if (finishIndex > data.GetUpperBound(0)) throw new ArgumentException(string.Format("The finishIndex \"{0}\" is greater than the upper-bound of the array \"{1}\"", finishIndex, data.GetUpperBound(0)));
      if (startIndex > data.GetUpperBound(0)) throw new ArgumentException(string.Format("The startIndex \"{0}\" is greater than the upper-bound of the array \"{1}\"", startIndex, data.GetUpperBound(0)));
      if (finishIndex < startIndex) throw new ArgumentException(string.Format("The startIndex \"{0}\" is greater than the finishIndex \"{1}\"", startIndex, finishIndex));
    }

    /// <summary>
    /// Returns a subset of an array
    /// </summary>
    public static T[] GetSubset<T>(T[] data, int startIndex, int finishIndex)
    {
      // Validate args
      TestArrayIndexValues<T>(data, startIndex, finishIndex);

      // Copy the data
      int length = finishIndex - startIndex + 1;
      // The range is inclusive, so start 2 and finish 4 copy 3 elements.
      T[] returnSubset = new T[length];
      // ConstrainedCopy copies everything or nothing. Source and target share T, so no conversion
      // happens.
      Array.ConstrainedCopy(data, startIndex, returnSubset, 0, length);

      return returnSubset;
    }

    /// <summary>
    /// Deletes a subset of an array
    /// </summary>
    public static T[] DeleteSubset<T>(T[] data, int startIndex, int finishIndex)
    {
      // Validate args
      TestArrayIndexValues<T>(data, startIndex, finishIndex);

      // Get the left and right subsets
      T[] leftSubset = null;
      // Example: length 6 with 2..3 deleted keeps 0..1 and 4..5, giving 4 elements.
      T[] rightSubset = null;

      // Get the left subset if it exists (may have been all deleted)
      int leftIndex = startIndex - 1;
      // There is no left part when deletion starts at index 0.
      if (leftIndex >= 0)
        leftSubset = QArray.GetSubset<T>(data, 0, leftIndex);

      // Get the right subset if it exists (may have been all deleted)
      int rightIndex = finishIndex + 1;
      // There is no right part when deletion runs to the last element.
      if (rightIndex < data.Length)
        rightSubset = QArray.GetSubset<T>(data, rightIndex, data.Length - 1);

      // Join these two arrays together

      // Check for cases where we had two subsets
      if (leftSubset != null && rightSubset != null)
        return QArray.UnionArrays<T>(leftSubset, rightSubset);

      // Check for cases where we had just one subset
      if (leftSubset != null)
        return leftSubset;

      // If neither part exists, the whole array was deleted and an empty array is returned.
      if (rightSubset != null)
        return rightSubset;

      // Other case where we return an empty array
      return new T[0];
    }

    /// <summary>
    /// Converts an array to a delimited string, promoting the ToString() method of the data objects
    /// </summary>
    public static string ArrayToDelimitedString<T>(T[] array, char delimiter)
		{
			// A null array gives the same result as an empty one.
			if (array == null) return "";

			// The length is only an initial capacity; the builder grows as text is appended.
			StringBuilder builder = new StringBuilder(array.Length);

			int lb = array.GetLowerBound(0);
			int ub = array.GetUpperBound(0);

			for (int i = lb; i <= ub; i++)
			{
				// The delimiter goes before every element but the first, e.g. {1, 2, 3} with ','
				// gives "1,2,3". A null element throws at ToString.
				if (i > lb) builder.Append(delimiter);
				builder.Append(array[i].ToString());
			}

			return builder.ToString();
		}
	}
}
