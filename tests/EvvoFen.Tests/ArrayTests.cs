/*
 * Tests the static QArray helpers with small literal arrays: comparison with a reason string,
 * element-wise double arithmetic, concatenation and file-list subtraction, reshaping between
 * jagged, rectangular and linear forms, inclusive-range subsets, and delimited text. Each test
 * asserts the exact result, the reason text or the exception type. Together they record how the
 * helpers handle null, empty, mismatched and out-of-range input.
 */
using System;
using System.IO;
using LorleFen.Shared.Common;
using Xunit;

namespace EvvoFen.Tests
{
  public class ArrayTests
  {
    [Fact]
    public void AreArraysEqualGivesTheReason()
    {
      string reason;
      Assert.True(QArray.AreArraysEqual(new[] { 1, 2 }, new[] { 1, 2 }, out reason));
      Assert.False(QArray.AreArraysEqual(new[] { 1, 2 }, new[] { 1, 3 }, out reason));
      // The reason names the first index that differs: {1,2} against {1,3} differ at index 1.
      Assert.Equal("Array content differs for element 1", reason);
      Assert.True(QArray.AreArraysEqual(new int[,] { { 1, 2 } }, new int[,] { { 1, 2 } }, out reason));
      Assert.False(QArray.AreArraysEqual(new int[,] { { 1, 2 } }, new int[,] { { 1, 5 } }, out reason));
      // Rectangular arrays report the position as [row,column], and the 5 sits at row 0, column 1.
      Assert.Equal("Array content differs for element [0,1]", reason);
    }

    [Fact]
    public void AreArraysEqualChecksNullsAndShapes()
    {
      string reason;
      // The cast and explicit type argument pick the one-dimensional overload, and two null arrays
      // count as equal.
      Assert.True(QArray.AreArraysEqual<int>((int[])null, null, out reason));
      Assert.False(QArray.AreArraysEqual(null, new[] { 1 }, out reason));
      Assert.Equal("Only one array is null.", reason);
      Assert.False(QArray.AreArraysEqual(new int[,] { { 1 } }, null, out reason));
      Assert.Equal("Only one array is null.", reason);
      Assert.False(QArray.AreArraysEqual(new[] { 1 }, new[] { 1, 2 }, out reason));
      Assert.Equal("Arrays are of different length.", reason);
      // For two-dimensional arrays the row count is checked before the column count: 1x2 against
      // 2x2 differ in rows, and 1x2 against 1x3 differ in columns.
      Assert.False(QArray.AreArraysEqual(new int[1, 2], new int[2, 2], out reason));
      Assert.Equal("Arrays have a different number of rows.", reason);
      Assert.False(QArray.AreArraysEqual(new int[1, 2], new int[1, 3], out reason));
      Assert.Equal("Arrays have a different number of columns.", reason);
    }

    [Fact]
    public void AddsAndSubtractsDoubleArrays()
    {
      Assert.Equal(new[] { 4.0, 6.0 }, QArray.AddDoubleArrays(new[] { 1.0, 2.0 }, new[] { 3.0, 4.0 }));
      Assert.Equal(new[] { -2.0, 1.0 }, QArray.SubtractDoubleArrays(new[] { 1.0, 5.0 }, new[] { 3.0, 4.0 }));
      // Assert.Throws matches the exact type, so null, empty and unequal-length inputs must all
      // raise ArgumentNullException itself.
      Assert.Throws<ArgumentNullException>(() => QArray.AddDoubleArrays(null, new[] { 1.0 }));
      Assert.Throws<ArgumentNullException>(() => QArray.AddDoubleArrays(new double[0], new double[0]));
      Assert.Throws<ArgumentNullException>(() => QArray.SubtractDoubleArrays(new[] { 1.0 }, new[] { 1.0, 2.0 }));
    }

    [Fact]
    public void UnitesArraysAndSubtractsFileLists()
    {
      // UnionArrays concatenates without removing duplicates, so {1,2} and {2,3} give four
      // elements with 2 twice.
      Assert.Equal(new[] { 1, 2, 2, 3 }, QArray.UnionArrays(new[] { 1, 2 }, new[] { 2, 3 }));

      FileInfo[] all = { new FileInfo("/tmp/a.txt"), new FileInfo("/tmp/b.txt"), new FileInfo("/tmp/c.txt") };
      // The file to remove is a separate FileInfo instance, so matching is not by reference.
      // FileInfo's constructor does not touch the disk, so these paths need not exist.
      FileInfo[] rest = QArray.SubtractFileInfoArrays(all, new[] { new FileInfo("/tmp/b.txt") });
      Assert.Equal(new[] { all[0].FullName, all[2].FullName }, QFile.FileInfoToString(rest));
    }

    [Fact]
    public void ReshapesArrays()
    {
      // Two rows of three become a 2x3 array. SwapRowsAndColumns then gives 3x2, with element
      // [r,c] moving to [c,r].
      int[,] rect = QArray.JaggedArrayToRectangularArray(new[] { new[] { 1, 2, 3 }, new[] { 4, 5, 6 } });
      Assert.Equal(new int[,] { { 1, 2, 3 }, { 4, 5, 6 } }, rect);
      Assert.Equal(2, QArray.Rows(rect));
      Assert.Equal(3, QArray.Columns(rect));
      Assert.Equal(new int[,] { { 1, 4 }, { 2, 5 }, { 3, 6 } }, QArray.SwapRowsAndColumns(rect));
      Assert.Equal(new[] { new[] { 1, 2, 3 }, new[] { 4, 5, 6 } }, QArray.RectangularArrayToJaggedArray(rect));
      Assert.Equal(new int[,] { { 7, 8 } }, QArray.LinearArrayToRectangularArray(new[] { 7, 8 }));
    }

    [Fact]
    public void ReshapingRejectsNullEmptyAndRaggedArrays()
    {
      // Null gives ArgumentNullException, while an empty array or rows of unequal length (2 then
      // 1) give ArgumentException.
      Assert.Throws<ArgumentNullException>(() => QArray.JaggedArrayToRectangularArray<int>(null));
      Assert.Throws<ArgumentException>(() => QArray.JaggedArrayToRectangularArray(new int[0][]));
      Assert.Throws<ArgumentException>(() => QArray.JaggedArrayToRectangularArray(new[] { new[] { 1, 2 }, new[] { 3 } }));
      Assert.Throws<ArgumentNullException>(() => QArray.LinearArrayToRectangularArray<int>(null));
      Assert.Throws<ArgumentException>(() => QArray.LinearArrayToRectangularArray(new int[0]));
      Assert.Throws<ArgumentNullException>(() => QArray.RectangularArrayToJaggedArray<int>(null));
      Assert.Throws<ArgumentException>(() => QArray.RectangularArrayToJaggedArray(new int[0, 0]));
    }

    [Fact]
    public void GetsAndDeletesSubsets()
    {
      int[] data = { 0, 1, 2, 3, 4 };
      // Both indices are inclusive: 1 to 3 on the values 0 to 4 yields three elements.
      Assert.Equal(new[] { 1, 2, 3 }, QArray.GetSubset(data, 1, 3));
      // DeleteSubset keeps what lies outside the inclusive range. The cases cover a middle cut, a
      // leading cut, a trailing cut and removal of every element.
      Assert.Equal(new[] { 0, 4 }, QArray.DeleteSubset(data, 1, 3));
      Assert.Equal(new[] { 3, 4 }, QArray.DeleteSubset(data, 0, 2));
      Assert.Equal(new[] { 0, 1 }, QArray.DeleteSubset(data, 2, 4));
      Assert.Empty(QArray.DeleteSubset(data, 0, 4));
    }

    [Fact]
    public void SubsetsRejectBadIndices()
    {
      int[] data = { 0, 1, 2 };
      // A negative start, an end past the last index (3 on a three-element array) and a start
      // after the end are all rejected.
      Assert.Throws<ArgumentException>(() => QArray.GetSubset(data, -1, 1));
      Assert.Throws<ArgumentException>(() => QArray.GetSubset(data, 0, 3));
      Assert.Throws<ArgumentException>(() => QArray.DeleteSubset(data, 2, 1));
    }

    [Fact]
    public void WritesDelimitedText()
    {
      Assert.Equal("1,2,3", QArray.ArrayToDelimitedString(new[] { 1, 2, 3 }, ','));
      // A null array yields an empty string, not an exception.
      Assert.Equal("", QArray.ArrayToDelimitedString<int>(null, ','));
    }
  }
}
