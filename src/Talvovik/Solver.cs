using System.Collections;

namespace Talvovik {
  /// <summary>
  /// Megoldó. Talvovik.
  /// </summary>
  public class Solver {
    /// <summary>A rekurzív algoritmus lépésenként szimulált stackje.</summary>
    private Stack movements;
    /// <summary>Konstruktor.</summary>
    public Solver( int n, int from, int to, int tmp ) {
      movements = new Stack();
      movements.Push( new Movement( n, from, to, tmp ) );
    }
    /// <summary>Rekurzív transzformáció egy mozgásának nem utolsó léptetése esetén.</summary>
    private void _Extract( Movement m ) {
      if( 1 == m.level )
        return; // magot nem dobálgatunk csak úgy
      movements.Push( new Movement( m.level - 1, m.tmp, m.to, m.from ) );
      movements.Push( new Movement( 1,           m.from, m.to, m.tmp ) );
      movements.Push( new Movement( m.level - 1, m.from, m.tmp, m.to ) );
    }
    
    /// <summary>Egy lépés végrehajtása.</summary>
    public Command Step() {
      // ha mozgás van, akkor dobjuk le
      Movement m = (Movement) movements.Pop();
      while( m.level != 1 ) {
        _Extract( m );
        m = (Movement) movements.Pop();
      }
      return new Command( m.from, m.to );
    }
    /// <summary>Stack elemek tipizálására.</summary>
    private class Movement {
      /// <summary>Hány korongot mozgatunk?</summary>
      public int level;
      /// <summary>Hol vannak a korongok?</summary>
      public int from;
      /// <summary>Hová szeretnénk átpasszolgatni?</summary>
      public int to;
      /// <summary>Segédoszlop.</summary>
      public int tmp;
      /// <summary>Konstruktor alapértékekkel.</summary>
      public Movement( int level, int from, int to, int tmp ) {
        this.level = level;
        this.from  = from;
        this.to    = to;
        this.tmp   = tmp;
      }
    }
    /// <summary>Egy korongmozgatási lépés.</summary>
    public class Command {
      /// <summary>Melyik torony első elemét?</summary>
      public int from;
      /// <summary>Melyik toronynál raknánk bele?</summary>
      public int to;
      /// <summary>Fillelés.</summary>
      public Command( int from, int to ) {
        this.from = from;
        this.to = to;
      }
    }
  }
}
