/*
 * Tests QReflector's text listing of an object's property values, including name exclusion, nested
 * indentation and skipped indexers.
 */
using LorleFen.Shared.Common;
using Xunit;

namespace EvvoFen.Tests
{
  public class ReflectorTests
  {
    private class Inner
    {
      public int Size { get { return 2; } }
    }

    private class Outer
    {
      public string Name { get { return "box"; } }
      public string Secret { get { return "hidden"; } }
      public string Nested { get { return QReflector.GetPropertyValuesOfObject(new Inner(), true); } }
    }

    [Fact]
    public void ListsPropertyValues()
    {
      // The output is a Properties header, then one tab-prefixed "name = value" line per property,
      // joined by CR LF.
      Assert.Equal("\tProperties:\r\n\tSize = 2", QReflector.GetPropertyValuesOfObject(new Inner()));
    }

    [Fact]
    public void OmitsNamesAndIndentsNestedListings()
    {
      string text = QReflector.GetPropertyValuesOfObject(new Outer(), true, "Secret");
      Assert.DoesNotContain("Secret", text);
      Assert.Contains("\tName = box", text);
      // The nested listing is made with true, so each of its lines carries one extra tab.
      Assert.Contains("\tNested = \t\tProperties:\r\n\t\tSize = 2", text);
    }

    [Fact]
    public void SkipsIndexers()
    {
      string text = QReflector.GetPropertyValuesOfObject(new System.Collections.Generic.List<int> { 1, 2 });
      Assert.Contains("\tCount = 2", text);
      // List<int> has an indexer named Item, which is left out while Count is listed.
      Assert.DoesNotContain("Item", text);
    }
  }
}
