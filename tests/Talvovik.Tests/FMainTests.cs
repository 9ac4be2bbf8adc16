/*
 * Drives FMain through its private fields and handlers via Private. NewGame sets the tower and
 * disc counts and then invokes the New menu handler. Drag feeds a mouse-down and mouse-up pair to
 * the screen handlers. TowerX gives a pole's x so that drops land on a tower. The tests check the
 * fresh board, a counted move, refused drops, the step count seen at game end, the speed menu, and
 * reading the hiscore file from the working directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Talvovik.Tests {
  public class FMainTests {
    static FMain NewGame(int towerN, int discCount) {
      FMain form = new FMain();
      // The fields are set before menuUj_Click so that the game it starts uses these sizes, as the
      // first test checks.
      Private.Set(form, "towerN", towerN);
      Private.Set(form, "discCount", discCount);
      Private.Call(form, "menuUj_Click", form, EventArgs.Empty);
      return form;
    }

    /// <summary>Drags from one point to another through the screen's mouse handlers.</summary>
    static void Drag(FMain form, int fromX, int toX, int toY = 50) {
      // Mouse-down always happens at y 50; only the drop height varies, so a test can release
      // below every tower.
      Private.Call(form, "screen_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, fromX, 50, 0));
      Private.Call(form, "screen_MouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, toX, toY, 0));
    }

    /// <summary>The x of a tower's pole, as screen_Paint draws it.</summary>
    static int TowerX(int tower, int discCount) {
      // Each tower takes 20 * discCount + 30 pixels, and its pole sits 10 * discCount into that
      // width. With 3 discs this puts tower 0 at 60, tower 1 at 150 and tower 2 at 240.
      return 30 + (20 * discCount + 30) * tower + 10 * discCount;
    }

    [Fact]
    public void NewGameSetsUpConfiguredTowersWithEveryDiscOnTheFirst() {
      using (FMain form = NewGame(4, 6)) {
        Towers towers = (Towers)Private.Get(form, "towers");
        Assert.Equal(4, towers.TowerN);
        Assert.Equal(6, towers.DiscCount);
        Assert.Equal(new[] { 6, 0, 0, 0 }, new[] { towers.GetDiscCount(0), towers.GetDiscCount(1), towers.GetDiscCount(2), towers.GetDiscCount(3) });
        // Index 5 is the top of six discs stacked largest first, so it holds size 1.
        Assert.Equal(1, towers[0, 5]);
      }
    }

    [Fact]
    public void DragMovesTheTopDiscAndCountsAStep() {
      using (FMain form = NewGame(3, 3)) {
        Drag(form, TowerX(0, 3), TowerX(2, 3));
        Towers towers = (Towers)Private.Get(form, "towers");
        Assert.Equal(2, towers.GetDiscCount(0));
        Assert.Equal(1, towers[2, 0]);
        Assert.Equal(1, Private.Get(form, "stepCount"));
      }
    }

    [Fact]
    public void RefusedDropsMoveNothingAndCountNothing() {
      using (FMain form = NewGame(3, 3)) {
        // This first drag is legal and leaves disc 1 on tower 1, giving the three refused drags
        // below a known board.
        Drag(form, TowerX(0, 3), TowerX(1, 3));
        Drag(form, TowerX(0, 3), TowerX(1, 3));          // onto a smaller disc
        Drag(form, TowerX(0, 3), TowerX(2, 3), 400);     // below every tower
        Drag(form, TowerX(2, 3), TowerX(0, 3));          // from an empty tower
        Towers towers = (Towers)Private.Get(form, "towers");
        Assert.Equal(new[] { 2, 1, 0 }, new[] { towers.GetDiscCount(0), towers.GetDiscCount(1), towers.GetDiscCount(2) });
        // Only the first, legal drag was counted.
        Assert.Equal(1, Private.Get(form, "stepCount"));
      }
    }

    [Fact]
    public void TheMoveThatEndsTheGameIsCountedBeforeTheScoreIsAsked() {
      using (FMain form = NewGame(3, 1)) {
        Towers towers = (Towers)Private.Get(form, "towers");
        // FMain's own GameEnd handler opens modal dialogs: read the count it would score instead.
        towers.GameEnd -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "towers_GameEnd");
        object scored = null;
        // The anonymous handler runs inside MoveDisc, so it captures stepCount at the moment
        // GameEnd fires. A value of 1 shows the step was already counted by then.
        towers.GameEnd += delegate { scored = Private.Get(form, "stepCount"); };
        Drag(form, TowerX(0, 1), TowerX(2, 1));
        Assert.Equal(1, scored);
      }
    }

    [Fact]
    public void SpeedMenuSetsTheReplayIntervalAndMovesTheCheckMark() {
      using (FMain form = new FMain()) {
        Private.Call(form, "menuSpeedInsane_Click", form, EventArgs.Empty);
        Assert.Equal(10, ((Timer)Private.Get(form, "solverTimer")).Interval);
        Assert.True(((MenuItem)Private.Get(form, "menuSpeedInsane")).Checked);
        Assert.False(((MenuItem)Private.Get(form, "menuSpeedSlow")).Checked);
      }
    }

    [Fact]
    public void StartReadsTheTopListsFromTheHiscoreFileAndClosesIt() {
      // A fresh temporary directory becomes the current directory so that the relative
      // HISCORE_FILE lands there; the finally block restores the old directory and deletes the new
      // one.
      string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      Directory.CreateDirectory(dir);
      string old = Environment.CurrentDirectory;
      try {
        Environment.CurrentDirectory = dir;
        // One line in Serialize's format: 3 discs, 7 steps, and a name whose space is kept because
        // the split stops at three parts.
        File.WriteAllText(FMain.HISCORE_FILE, "3 7 Kiss Anna\n");
        using (FMain form = new FMain()) {
          Toplists toplists = (Toplists)Private.Get(form, "toplists");
          Assert.Equal("Kiss Anna", ((Toplists.Entry)toplists[3][0]).name);
        }
        // A malformed file is let go of, so that the end of a game can write it again.
        File.WriteAllText(FMain.HISCORE_FILE, "nem toplista\n");
        // File.CreateText would throw if the second form still held the malformed file open, so
        // the empty using body is itself the check.
        using (FMain form = new FMain())
        using (StreamWriter file = File.CreateText(FMain.HISCORE_FILE)) {
        }
      } finally {
        Environment.CurrentDirectory = old;
        Directory.Delete(dir, true);
      }
    }
  }
}
