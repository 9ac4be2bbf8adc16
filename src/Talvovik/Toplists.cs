using System.Collections;
using System.IO;

namespace Talvovik {
  /// <summary>
  /// Toplisták korongszámonként: legkevesebb lépés elöl, legfeljebb tíz bejegyzés.
  /// </summary>
  public class Toplists {
    /// <summary>Hány korongig van toplista.</summary>
    public const int MAX_DISC_COUNT = 16;
    /// <summary>Egy toplista hossza.</summary>
    public const int LENGTH = 10;
    
    /// <summary>Egy toplista-bejegyzés.</summary>
    public class Entry {
      /// <summary>A játékos neve.</summary>
      public string name;
      /// <summary>A lépések száma.</summary>
      public int steps;
      /// <summary>Fillelés.</summary>
      public Entry( string name, int steps ) {
        this.name = name;
        this.steps = steps;
      }
    }
    
    /// <summary>A toplisták (Entry-k), korongszám - 1 szerint indexelve.</summary>
    private ArrayList[] lists;
    
    /// <summary>Konstruktor: üres toplisták.</summary>
    public Toplists() {
      lists = new ArrayList[MAX_DISC_COUNT];
      for( int i = 0; i < MAX_DISC_COUNT; i++ )
        lists[i] = new ArrayList();
    }
    /// <summary>Az adott korongszám toplistája (Entry-k).</summary>
    public ArrayList this[ int discCount ] {
      get { return lists[discCount - 1]; }
    }
    /// <summary>Bekerülne-e ennyi lépés a toplistába?</summary>
    public bool GoodEnough( int discCount, int steps ) {
      ArrayList list = this[discCount];
      return list.Count < LENGTH || steps < ((Entry)list[list.Count - 1]).steps;
    }
    /// <summary>Bejegyzés a helyére, az azonos lépésszámú régebbiek mögé; tíz marad.</summary>
    public void Add( int discCount, string name, int steps ) {
      ArrayList list = this[discCount];
      int i = 0;
      while( i < list.Count && ((Entry)list[i]).steps <= steps )
        i++;
      list.Insert( i, new Entry( name, steps ) );
      if( list.Count > LENGTH )
        list.RemoveAt( LENGTH );
    }
    /// <summary>Kiírás: soronként egy bejegyzés (korongszám, lépések, név).</summary>
    public void Serialize( StreamWriter writer ) {
      for( int d = 1; d <= MAX_DISC_COUNT; d++ )
        foreach( Entry entry in this[d] )
          writer.WriteLine( d + " " + entry.steps + " " + entry.name );
    }
    /// <summary>Beolvasás a Serialize formátumából.</summary>
    public void Deserialize( StreamReader reader ) {
      string line;
      while( ( line = reader.ReadLine() ) != null ) {
        string[] parts = line.Split( new char[] { ' ' }, 3 );
        Add( int.Parse( parts[0] ), parts[2], int.Parse( parts[1] ) );
      }
    }
  }
}
