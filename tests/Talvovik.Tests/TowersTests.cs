/*
 * Tests Towers on its own and against Solver. The first test replays Solver commands until GameEnd
 * fires and expects 2^4 - 1 = 15 moves, with the stack rebuilt in order on tower 1. The other
 * tests check that illegal moves throw without changing the board, and that GameEnd stays silent
 * for a partial stack or a full return to tower 0.
 */
using System;
using Xunit;

namespace Talvovik.Tests {
  public class TowersTests {
    [Fact]
    public void ReplaySolverPutsEveryDiscOnTowerOneAndEndsOnTheLastMove() {
      Towers towers = new Towers(3, 4);
      int ends = 0, moves = 0, endAt = -1;
      towers.GameEnd += delegate { ends++; endAt = moves; };
      Solver solver = new Solver(4, 0, 1, 2);
      // The 100-move cap ends the loop if GameEnd never fires.
      while (ends == 0 && moves < 100) {
        Solver.Command command = solver.Step();
        moves++;
        towers.MoveDisc(command.from, command.to);
      }
      Assert.Equal(15, moves);
      Assert.Equal(1, ends);
      Assert.Equal(15, endAt);
      Assert.Equal(4, towers.GetDiscCount(1));
      Assert.Equal(new[] { 4, 3, 2, 1 }, new[] { towers[1, 0], towers[1, 1], towers[1, 2], towers[1, 3] });
    }

    [Fact]
    public void RefusedMovesThrowAndChangeNothing() {
      Towers towers = new Towers(3, 2);
      towers.MoveDisc(0, 1);
      Assert.Throws<Towers.InvalidMoveException>(() => towers.MoveDisc(0, 1)); // onto a smaller disc
      Assert.Throws<Towers.InvalidMoveException>(() => towers.MoveDisc(2, 0)); // from an empty tower
      Assert.Throws<Towers.InvalidMoveException>(() => towers.MoveDisc(1, 1)); // back onto its own tower
      Assert.Equal(new[] { 1, 1, 0 }, new[] { towers.GetDiscCount(0), towers.GetDiscCount(1), towers.GetDiscCount(2) });
      Assert.Equal(2, towers[0, 0]);
      Assert.Equal(1, towers[1, 0]);
    }

    [Fact]
    public void NoGameEndWhileADiscIsMissingOrWhenAllStandOnTheFirstTower() {
      Towers towers = new Towers(3, 2);
      int ends = 0;
      towers.GameEnd += delegate { ends++; };
      towers.MoveDisc(0, 2);
      // Tower 0 holds both discs again, but MoveDisc raises GameEnd only when the target is not
      // tower 0.
      towers.MoveDisc(2, 0);
      Assert.Equal(0, ends);
    }
  }
}
