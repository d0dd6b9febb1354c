/*
 * Holds one shared T, created by the static constructor before Instance is first read.
 */
namespace LorleFen.Shared.Common
{
  public class QSingleton<T> where T : new()
  {
    private static readonly T instance;

    public static T Instance
    {
      get
      {
        return instance;
      }
    }

    public QSingleton() { }

    static QSingleton()
    {
      instance = new T();
    }
  }
}
