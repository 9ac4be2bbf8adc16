using System;

namespace Talvovik {
  /// <summary>
  /// A tornyok és a rajtuk álló korongok állapota.
  /// </summary>
  public class Towers {
    /// <summary>Szabálytalan lépés kivétele.</summary>
    public class InvalidMoveException : Exception {
    }
    
    /// <summary>Játék vége: minden korong egy, nem az első toronyra került.</summary>
    public event EventHandler GameEnd;
    
    /// <summary>Tornyok száma.</summary>
    private int towerN;
    /// <summary>Korongok száma.</summary>
    private int discCount;
    /// <summary>A korongok méretei tornyonként, alulról felfelé.</summary>
    private int[,] discs;
    /// <summary>Tornyonként a rajtuk álló korongok száma.</summary>
    private int[] counts;
    
    /// <summary>Konstruktor: minden korong az első toronyra kerül, alul a legnagyobb.</summary>
    public Towers( int towerN, int discCount ) {
      this.towerN = towerN;
      this.discCount = discCount;
      discs = new int[towerN, discCount];
      counts = new int[towerN];
      for( int i = 0; i < discCount; i++ )
        discs[0, i] = discCount - i;
      counts[0] = discCount;
    }
    /// <summary>Tornyok száma.</summary>
    public int TowerN {
      get { return towerN; }
    }
    /// <summary>Korongok száma.</summary>
    public int DiscCount {
      get { return discCount; }
    }
    /// <summary>Hány korong áll a tornyon?</summary>
    public int GetDiscCount( int tower ) {
      return counts[tower];
    }
    /// <summary>A torony alulról n-edik korongjának mérete (1..DiscCount).</summary>
    public int this[ int tower, int n ] {
      get { return discs[tower, n]; }
    }
    /// <summary>A from torony felső korongját a to toronyra teszi.</summary>
    public void MoveDisc( int from, int to ) {
      if( from == to || counts[from] == 0
       || ( counts[to] > 0 && discs[to, counts[to] - 1] < discs[from, counts[from] - 1] ) )
        throw new InvalidMoveException();
      counts[from]--;
      discs[to, counts[to]] = discs[from, counts[from]];
      counts[to]++;
      if( to != 0 && counts[to] == discCount && GameEnd != null )
        GameEnd( this, EventArgs.Empty );
    }
  }
}
