/*
 * Models 2D points and line segments, and finds where two parallel segments overlap along one
 * axis. DoParallelLinesOverlapInPlane compares only X values for horizontal lines and only Y
 * values otherwise, tries containment cases in turn, and returns the first match's bounds through
 * its out parameters. Each segment is read with Start as its lower coordinate.
 */
using System;

namespace LorleFen.Shared.Common
{
  public class QCoordinate
  {
    /// <summary>
    /// Because QPoint is a value type, Start and Finish return copies, so change a coordinate by
    /// assigning a whole new point.
    /// </summary>
    public struct QPoint
    {
      public QPoint(double x, double y)
      {
        X = x;
        Y = y;
      }

      public double X;
      public double Y;
    }

    public class QLine
    {
      public QLine(QPoint start, QPoint finish)
      {
        this.start = start;
        this.finish = finish;
      }

      private QPoint start;
      public QPoint Start
      {
        get { return start; }
        set { start = value; }
      }

      private QPoint finish;
      public QPoint Finish
      {
        get { return finish; }
        set { finish = value; }
      }

      /// <summary>
      /// Euclidean distance between the endpoints, e.g. (0,0) to (3,4) gives sqrt(9 + 16) = 5.
      /// </summary>
      public double Length
      {
        get
        {
          double x = Math.Pow(Math.Abs(Start.X - Finish.X), 2);
          double y = Math.Pow(Math.Abs(Start.Y - Finish.Y), 2);

          return Math.Sqrt(x + y);
        }
      }
    }

    public enum QLineOrientation
    {
      Unknown,
      Horizontal,
      Vertical
    }

    public static bool DoParallelLinesOverlapInPlane(QLine line1, QLine line2, QLineOrientation orientation, out double startOfOverlap, out double finishOfOverlap)
    {
      // The orientation must be known
      if (orientation == QLineOrientation.Unknown) throw new ArgumentException("The orientation parameter must be specified.");

      // Any orientation other than Unknown or Horizontal falls to the Y branch.
      if( orientation == QLineOrientation.Horizontal )
      {
        // line1 begins at or before line2 and reaches it, e.g. 0..5 and 3..8 give 3..5; touching
        // ends, 0..3 and 3..6, give 3..3.
        if( line1.Start.X <= line2.Start.X &&
            line1.Finish.X >= line2.Start.X )
        {
          startOfOverlap = line2.Start.X;
          finishOfOverlap = Math.Min(line1.Finish.X, line2.Finish.X);
          return true;
        }

        // line2 begins before line1, and line1 reaches its end, e.g. line1 3..8 and line2 0..5
        // give 3..5.
        if( line1.Finish.X >= line2.Finish.X &&
            line1.Start.X <= line2.Finish.X )
        {
          startOfOverlap = Math.Max(line1.Start.X, line2.Start.X);
          finishOfOverlap = line2.Finish.X;
          return true;
        }

        // line1 lies wholly inside line2, so line1 is the overlap.
        if( line1.Start.X >= line2.Start.X &&
            line1.Finish.X <= line2.Finish.X )
        {
          startOfOverlap = line1.Start.X;
          finishOfOverlap = line1.Finish.X;
          return true;
        }

        if( line1.Start.X <= line2.Start.X &&
            line1.Finish.X >= line2.Finish.X )
        {
          startOfOverlap = line2.Start.X;
          finishOfOverlap = line2.Finish.X;
          return true;
        }
      }
      else
      {
        if( line1.Start.Y <= line2.Start.Y &&
            line1.Finish.Y >= line2.Start.Y )
        {
          startOfOverlap = line2.Start.Y;
          finishOfOverlap = Math.Min(line1.Finish.Y, line2.Finish.Y);
          return true;
        }

        if( line1.Finish.Y >= line2.Finish.Y &&
            line1.Start.Y <= line2.Finish.Y )
        {
          startOfOverlap = Math.Max(line1.Start.Y, line2.Start.Y);
          finishOfOverlap = line2.Finish.Y;
          return true;
        }

        if( line1.Start.Y >= line2.Start.Y &&
            line1.Finish.Y <= line2.Finish.Y )
        {
          startOfOverlap = line1.Start.Y;
          finishOfOverlap = line1.Finish.Y;
          return true;
        }

        if( line1.Start.Y <= line2.Start.Y &&
            line1.Finish.Y >= line2.Finish.Y )
        {
          startOfOverlap = line2.Start.Y;
          finishOfOverlap = line2.Finish.Y;
          return true;
        }

      }

      // No overlap still has to set both out parameters, so it reports zeros with false.
      startOfOverlap = 0;
      finishOfOverlap = 0;
      return false;
    }
  }
}
