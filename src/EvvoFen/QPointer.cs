using System;

namespace LorleFen.Shared.Common
{
  /// <summary>
  /// Summary description for QPointer.
  /// </summary>
	public class QPointer
	{
		public QPointer(){}


    /// <summary>
    /// In a 32-bit process, the int cast keeps only the low 32 bits of i in an unchecked context.
    /// </summary>
    public static IntPtr CreateIntPtr(long i)
    {
      // for 32 bit, only the lower part of the long value is assigned
      if( IntPtr.Size == 4 )
        return new IntPtr((int)i);


      // for 64 bit, the full address can be assigned
      return new IntPtr(i);
    }
	}
}
