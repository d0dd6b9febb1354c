/*
 * Tests QCoordinate lines: Euclidean length, and the shared stretch of two parallel lines measured
 * along the axis that their orientation names.
 */
using System;
using LorleFen.Shared.Common;
using Xunit;

namespace EvvoFen.Tests
{
  public class CoordinateTests
  {
    private static QCoordinate.QLine Line(double x1, double y1, double x2, double y2)
    {
      return new QCoordinate.QLine(new QCoordinate.QPoint(x1, y1), new QCoordinate.QPoint(x2, y2));
    }

    [Fact]
    public void MeasuresLinesAndFindsOverlaps()
    {
      // From (1,1) to (4,5) the offsets are 3 and 4, so the length is 5.
      Assert.Equal(5.0, Line(1, 1, 4, 5).Length);

      double start, finish;
      // Horizontal lines are compared along x, so 0–5 and 3–9 share 3 to 5. Vertical lines use y,
      // and the third case has one line lying wholly inside the other.
      Assert.True(QCoordinate.DoParallelLinesOverlapInPlane(Line(0, 0, 5, 0), Line(3, 0, 9, 0), QCoordinate.QLineOrientation.Horizontal, out start, out finish));
      Assert.Equal(new[] { 3.0, 5.0 }, new[] { start, finish });
      Assert.True(QCoordinate.DoParallelLinesOverlapInPlane(Line(0, 4, 0, 9), Line(0, 0, 0, 6), QCoordinate.QLineOrientation.Vertical, out start, out finish));
      Assert.Equal(new[] { 4.0, 6.0 }, new[] { start, finish });
      Assert.True(QCoordinate.DoParallelLinesOverlapInPlane(Line(0, 2, 0, 3), Line(0, 0, 0, 6), QCoordinate.QLineOrientation.Vertical, out start, out finish));
      Assert.Equal(new[] { 2.0, 3.0 }, new[] { start, finish });
      Assert.False(QCoordinate.DoParallelLinesOverlapInPlane(Line(0, 0, 1, 0), Line(2, 0, 3, 0), QCoordinate.QLineOrientation.Horizontal, out start, out finish));
    }

    [Fact]
    public void OverlapNeedsAKnownOrientation()
    {
      double start, finish;
      Assert.Throws<ArgumentException>(() => QCoordinate.DoParallelLinesOverlapInPlane(Line(0, 0, 1, 0), Line(0, 0, 1, 0), QCoordinate.QLineOrientation.Unknown, out start, out finish));
    }
  }
}
