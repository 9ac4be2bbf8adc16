/*
 * Tests Toplists ordering, the ten-entry cap, the GoodEnough threshold and the text round trip,
 * plus TopForm's rendering of one disc count. Steps copies a list's step counts into an array for
 * comparison.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Talvovik.Tests {
  public class ToplistsTests {
    static int[] Steps(Toplists toplists, int discCount) {
      int[] steps = new int[toplists[discCount].Count];
      for (int i = 0; i < steps.Length; i++)
        steps[i] = ((Toplists.Entry)toplists[discCount][i]).steps;
      return steps;
    }

    [Fact]
    public void EntriesAreOrderedByStepsAfterOlderTiesAndCappedAtTen() {
      Toplists toplists = new Toplists();
      toplists.Add(3, "first", 9);
      toplists.Add(3, "best", 7);
      // Add skips every entry with steps <= the new value, so this tie goes behind the earlier 9
      // and "second" lands at index 2.
      toplists.Add(3, "second", 9);
      Assert.Equal(new[] { 7, 9, 9 }, Steps(toplists, 3));
      Assert.Equal("second", ((Toplists.Entry)toplists[3][2]).name);
      // Adding 20..27 makes eleven entries; the cap drops 27, leaving 26 in tenth place.
      for (int i = 0; i < 8; i++)
        toplists.Add(3, "more", 20 + i);
      Assert.Equal(10, toplists[3].Count);
      Assert.Equal(26, Steps(toplists, 3)[9]);
      Assert.Empty(toplists[4]);
    }

    [Fact]
    public void GoodEnoughTakesAnyScoreWithRoomAndOnlyBetterThanTheLastWhenFull() {
      Toplists toplists = new Toplists();
      Assert.True(toplists.GoodEnough(5, 1000));
      for (int i = 0; i < 10; i++)
        toplists.Add(5, "p", 31 + i);
      // The full list ends at 40, so only a strictly lower score qualifies.
      Assert.False(toplists.GoodEnough(5, 40));
      Assert.True(toplists.GoodEnough(5, 39));
    }

    [Fact]
    public void SerializeAndDeserializeRoundTripNamesWithSpaces() {
      Toplists toplists = new Toplists();
      toplists.Add(1, "Kiss Anna", 1);
      // The double and trailing spaces survive because Deserialize splits each line into at most
      // three parts and keeps the rest as the name.
      toplists.Add(16, "Nagy  Béla ", 70000);
      toplists.Add(16, "Tóth", 65535);
      MemoryStream stream = new MemoryStream();
      StreamWriter writer = new StreamWriter(stream);
      toplists.Serialize(writer);
      writer.Flush();
      stream.Position = 0;
      Toplists read = new Toplists();
      read.Deserialize(new StreamReader(stream));
      Assert.Equal("Kiss Anna", ((Toplists.Entry)read[1][0]).name);
      Assert.Equal(new[] { 65535, 70000 }, Steps(read, 16));
      Assert.Equal("Nagy  Béla ", ((Toplists.Entry)read[16][1]).name);
    }

    [Fact]
    public void TopFormListsTheEntriesOfItsDiscCount() {
      Toplists toplists = new Toplists();
      toplists.Add(3, "Kiss Anna", 7);
      toplists.Add(3, "Tóth", 9);
      toplists.Add(4, "Nagy", 15);
      using (TopForm form = new TopForm(toplists)) {
        form.DiscCount = 3;
        ListView list = (ListView)form.Controls["listView"];
        // Only the two count-3 entries appear; the count-4 entry is left out.
        Assert.Equal(2, list.Items.Count);
        Assert.Equal(new[] { "1.", "Kiss Anna", "7" }, new[] { list.Items[0].SubItems[0].Text, list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text });
        Assert.Equal("Tóth", list.Items[1].SubItems[1].Text);
      }
    }
  }
}
