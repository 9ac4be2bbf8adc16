/*
 * Runs the disc-stacking game in one window, either played by dragging with the mouse or replayed
 * by a timer-driven solver. All state lives in the form: _CreateGame builds towers from the
 * current settings, and _ResizeWindow then sizes the panel and caches the Graphics that
 * screen_Paint draws with, so those two always run in that order. Mouse handlers move the top disc
 * of a tower and count moves, while in playback each timer tick applies one Solver move to the
 * same towers object. When towers raises GameEnd the form reports the result, may record a high
 * score in hiscore.txt, and returns to the no-game state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvovik {
  /// <summary>
  /// A programot megvalósító konzol ablak osztálya.
  /// </summary>
  public class FMain : System.Windows.Forms.Form {
    /// <summary>A toplisták fájljának neve.</summary>
    public const string HISCORE_FILE = "hiscore.txt";
    /// <summary>Margó a tornyok körül.</summary>
    private const int PADDING = 30;
    /// <summary>Korongok szélességének szorzója.</summary>
    private const int DISCWMUL = 20;
    /// <summary>Korongok magassága.</summary>
    private const int DISCH = 15;
    
    /// <summary>
    /// Menu bar of the form, holding the game, settings and help menus in that order.
    /// </summary>
    private System.Windows.Forms.MainMenu mainMenu1;
    /// <summary>Főmenü: játék (alapból Új, Lejatszas, Kilépés).</summary>
    private System.Windows.Forms.MenuItem menuItem1;
    /// <summary>Elválasztó a játék menüben.</summary>
    private System.Windows.Forms.MenuItem menuItem3;
    /// <summary>Főmenü: beállítások (Korongok, Tornyok, Sebesség)</summary>
    private System.Windows.Forms.MenuItem menuItem5;
    /// <summary>Főmenü: segítség (Toplisták, Névjegy)</summary>
    private System.Windows.Forms.MenuItem menuItem7;
    /// <summary>A képernyő (konzol).</summary>
    private System.Windows.Forms.Panel screen;
    /// <summary>
    /// Owns the solver timer, so disposing it in Dispose also disposes the timer.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>Főmenü: új játék eleje.</summary>
    private System.Windows.Forms.MenuItem menuUj;
    /// <summary>Főmenü: program vége.</summary>
    private System.Windows.Forms.MenuItem menuQuit;
    /// <summary>Főmenü: beállítások: hány koronggal játszunk.</summary>
    private System.Windows.Forms.MenuItem menuKorongok;
    /// <summary>Főmenü: segítség (Névjegy)</summary>
    private System.Windows.Forms.MenuItem menuNevjegy;
    
    /// <summary>A tornyok környezete.</summary>
    private Towers towers;
    /// <summary>Tornyok száma.</summary>
    private int towerN;
    /// <summary>Korongok száma.</summary>
    private int discCount;
    /// <summary>Animate módban vagyunk-e.</summary>
    private bool animating;
    /// <summary>A megoldó.</summary>
    private Solver solver;
    
    /// <summary>A grafikai objektum példánya.</summary>
    private System.Drawing.Graphics g;
    /// <summary>A korongok színeinek ecsetjei.</summary>
    private System.Drawing.Brush[] brushes;
    /// <summary>A korongok szélének ecsetje.</summary>
    private System.Drawing.Brush boneBrush;
    /// <summary>A korongok színeinek tömbje (indexelve legyenek a színek).</summary>
    private System.Drawing.Color[] colors = { Color.Red, Color.Blue, Color.Green,
        Color.Magenta, Color.Cyan, Color.Yellow, Color.Brown,
        Color.Purple, Color.Orange, Color.Orchid, Color.Olive, Color.Pink, Color.White,
        Color.Turquoise, Color.Silver, Color.Gold };
    
    /// <summary>Hány reprezentálható korong van abszolút maximum.</summary>
    private int maxDiscCount;
    /// <summary>Főmenü: lejátszás.</summary>
    private System.Windows.Forms.MenuItem menuAuto;
    /// <summary>A lejátszás klasszikus léptetésének órája.</summary>
    private System.Windows.Forms.Timer solverTimer;
    /// <summary>Főmenü: beállítások: hány toronnyal játszunk.</summary>
    private System.Windows.Forms.MenuItem menuTornyok;
    
    /// <summary>Dragolás tulajdonságai.</summary>
    private DragProperties dragProperties;
    /// <summary>A lejátszás sebességei.</summary>
    private enum SPEED { SLOW, FAST, INSANE }
    /// <summary>Játékmenet aktuális sebessége.</summary>
    private SPEED speed;
    
    /// <summary>Főmenü: beállítások: sebesség (beállítások).</summary>
    private System.Windows.Forms.MenuItem menuSpeed;
    /// <summary>Főmenü: beállítások: sebesség (beállítások): lassú</summary>
    private System.Windows.Forms.MenuItem menuSpeedSlow;
    /// <summary>Főmenü: beállítások: sebesség (beállítások): gyors</summary>
    private System.Windows.Forms.MenuItem menuSpeedFast;
    /// <summary>Főmenü: beállítások: sebesség (beállítások): őrült gyors</summary>
    private System.Windows.Forms.MenuItem menuSpeedInsane;
    /// <summary>A toplisták.</summary>
    private Toplists toplists;
    /// <summary>Főmenü: toplisták</summary>
    private System.Windows.Forms.MenuItem menuTopLists;
    
    /// <summary>A dragolás tulajdonainak struktúrája.</summary>
    private class DragProperties {
      /// <summary>Dragolás van-e épp?</summary>
      public bool inAction;
      /// <summary>Honnan indult?</summary>
      public int from;
      /// <summary>Melyik korongról van szó?</summary>
      public int size;
      /// <summary>Dragolás jelenlegi X koordinátája.</summary>
      public int x;
      /// <summary>Dragolás jelenlegi Y koordinátája.</summary>
      public int y;
      /// <summary>DragProperties konstruktora.</summary>
      public DragProperties() {
        // Starts inactive so screen_Paint draws no floating disc and the move and up handlers do
        // nothing until a MouseDown on a non-empty tower.
        inAction = false;
      }
    }
    
    /// <summary>A lépések száma..</summary>
    private int stepCount;
    /// <summary>Konstruktor: alapértelmezésekkel felépíti az objektumot.</summary>
    public FMain() {
      // Must come first: _SetupSpeedRelatedControls below sets solverTimer and the speed menu
      // items, which exist only after this call.
      InitializeComponent();
      towerN = 3;
      discCount = 5;
      animating = false;
      // 16 colors give 16 brushes; disc size s is drawn with brushes[s - 1], and the disc count
      // dialog is capped at this value so that index stays in range.
      maxDiscCount = colors.Length;
      brushes = new Brush[maxDiscCount];
      for (int i = 0; i < maxDiscCount; i++)
        brushes[i] = new SolidBrush(colors[i]);
      boneBrush = new SolidBrush(Color.Black);
      // A null towers marks the no-game state, which screen_Paint and _AimTower check before using
      // it.
      towers = null;
      solver = null;
      speed = SPEED.SLOW;
      _SetupSpeedRelatedControls();
      dragProperties = new DragProperties();
      toplists = new Toplists();
      System.IO.StreamReader file = null;
      try {
        // Relative path, resolved against the working directory; any failure (no file, unreadable
        // content) is swallowed so the program still starts.
        file = System.IO.File.OpenText(HISCORE_FILE);
        toplists.Deserialize(file);
        file.Close();
        file = null;
      } catch {
        // Closes the reader only if the exception came after the file was opened.
        if( file != null )
          file.Close();
      }
    }
    /// <summary>
    /// Kitakarítás.
    /// </summary>
    /// <param name="disposing">Dispose-olunk-e?</param>
    protected override void Dispose( bool disposing ) {
      if( disposing && components != null) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    /// <summary>
    /// Komponensek beállításai.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.screen = new System.Windows.Forms.Panel();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.menuUj = new System.Windows.Forms.MenuItem();
      this.menuAuto = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.menuQuit = new System.Windows.Forms.MenuItem();
      this.menuItem5 = new System.Windows.Forms.MenuItem();
      this.menuKorongok = new System.Windows.Forms.MenuItem();
      this.menuTornyok = new System.Windows.Forms.MenuItem();
      this.menuSpeed = new System.Windows.Forms.MenuItem();
      this.menuSpeedSlow = new System.Windows.Forms.MenuItem();
      this.menuSpeedFast = new System.Windows.Forms.MenuItem();
      this.menuSpeedInsane = new System.Windows.Forms.MenuItem();
      this.menuItem7 = new System.Windows.Forms.MenuItem();
      this.menuTopLists = new System.Windows.Forms.MenuItem();
      this.menuNevjegy = new System.Windows.Forms.MenuItem();
      this.solverTimer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // screen
      // 
      this.screen.AllowDrop = true;
      this.screen.Dock = System.Windows.Forms.DockStyle.Fill;
      this.screen.Location = new System.Drawing.Point(0, 0);
      this.screen.Name = "screen";
      this.screen.Size = new System.Drawing.Size(362, 75);
      this.screen.TabIndex = 0;
      this.screen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.screen_MouseUp);
      this.screen.Paint += new System.Windows.Forms.PaintEventHandler(this.screen_Paint);
      this.screen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.screen_MouseMove);
      this.screen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.screen_MouseDown);
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem5,
            this.menuItem7});
      // 
      // menuItem1
      // 
      this.menuItem1.Index = 0;
      this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUj,
            this.menuAuto,
            this.menuItem3,
            this.menuQuit});
      this.menuItem1.Text = "Játék";
      // 
      // menuUj
      // 
      this.menuUj.Index = 0;
      this.menuUj.Text = "Új";
      this.menuUj.Click += new System.EventHandler(this.menuUj_Click);
      // 
      // menuAuto
      // 
      this.menuAuto.Index = 1;
      this.menuAuto.Text = "Lejátszás";
      this.menuAuto.Click += new System.EventHandler(this.menuAuto_Click);
      // 
      // menuItem3
      // 
      this.menuItem3.Index = 2;
      this.menuItem3.Text = "-";
      // 
      // menuQuit
      // 
      this.menuQuit.Index = 3;
      this.menuQuit.Text = "Kilépés";
      this.menuQuit.Click += new System.EventHandler(this.menuQuit_Click);
      // 
      // menuItem5
      // 
      this.menuItem5.Index = 1;
      this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuKorongok,
            this.menuTornyok,
            this.menuSpeed});
      this.menuItem5.Text = "Beállítások";
      // 
      // menuKorongok
      // 
      this.menuKorongok.Index = 0;
      this.menuKorongok.Text = "Korongok száma...";
      this.menuKorongok.Click += new System.EventHandler(this.menuKorongok_Click);
      // 
      // menuTornyok
      // 
      this.menuTornyok.Index = 1;
      this.menuTornyok.Text = "Tornyok száma...";
      this.menuTornyok.Click += new System.EventHandler(this.menuTornyok_Click);
      // 
      // menuSpeed
      // 
      this.menuSpeed.Index = 2;
      this.menuSpeed.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSpeedSlow,
            this.menuSpeedFast,
            this.menuSpeedInsane});
      this.menuSpeed.Text = "Lejatszas sebessége";
      // 
      // menuSpeedSlow
      // 
      this.menuSpeedSlow.Checked = true;
      this.menuSpeedSlow.Index = 0;
      this.menuSpeedSlow.RadioCheck = true;
      this.menuSpeedSlow.Text = "Lassú (2 lépés/s)";
      this.menuSpeedSlow.Click += new System.EventHandler(this.menuSpeedSlow_Click);
      // 
      // menuSpeedFast
      // 
      this.menuSpeedFast.Index = 1;
      this.menuSpeedFast.RadioCheck = true;
      this.menuSpeedFast.Text = "Gyors (10 lépés/s)";
      this.menuSpeedFast.Click += new System.EventHandler(this.menuSpeedFast_Click);
      // 
      // menuSpeedInsane
      // 
      this.menuSpeedInsane.Index = 2;
      this.menuSpeedInsane.RadioCheck = true;
      this.menuSpeedInsane.Text = "Őrült gyors  (100 lépés/s)";
      this.menuSpeedInsane.Click += new System.EventHandler(this.menuSpeedInsane_Click);
      // 
      // menuItem7
      // 
      this.menuItem7.Index = 2;
      this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuTopLists,
            this.menuNevjegy});
      this.menuItem7.Text = "Súgó";
      // 
      // menuTopLists
      // 
      this.menuTopLists.Index = 0;
      this.menuTopLists.Text = "Toplisták";
      this.menuTopLists.Click += new System.EventHandler(this.menuTopLists_Click);
      // 
      // menuNevjegy
      // 
      this.menuNevjegy.Index = 1;
      this.menuNevjegy.Text = "Névjegy";
      this.menuNevjegy.Click += new System.EventHandler(this.menuNevjegy_Click);
      // 
      // solverTimer
      // 
      this.solverTimer.Tick += new System.EventHandler(this.solverTimer_Tick);
      // 
      // FMain
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(362, 75);
      this.Controls.Add(this.screen);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Menu = this.mainMenu1;
      this.Name = "FMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "EVSATIA.GARROLIO: EAF3: 1/4: Talvovik tornyai";
      this.ResumeLayout(false);

    }
    /// <summary>
    /// A program ebbe a függvénybe belépve fut.
    /// </summary>
    [STAThread]
    static void Main() {
      // Blocks until the main form is closed.
      Application.Run(new FMain());
    }
    
    /// <summary>Legyártott játék méretéhez állítja be a képernyőt.</summary>
    private void _ResizeWindow() {
      // a korongok + átmenő részek szélessége == PADDING + (DISCWMUL * towers.DiscCount) + PADDING
      // az összes toronnyal együtt:         == PADDING + (DISCWMUL * towers.DiscCount + PADDING) * towers.TowerN
      // magassága == PADDING + DISCH * (towers.DiscCount + 1)
      int width = PADDING + (DISCWMUL * towers.DiscCount + PADDING)* towers.TowerN;
      // Example with 5 discs and 3 towers: width = 30 + (20 * 5 + 30) * 3 = 420, height = 30 + 15
      // * 6 = 120.
      int height = PADDING + DISCH * ( towers.DiscCount + 1 );
      // magasságra még hozzá kell adni a bar tetejét
      ClientSize = new Size( width + Size.Width - ClientSize.Width, height + Size.Height - ClientSize.Height );
      screen.ClientSize = new Size(width, height);
      if( g != null )
        g.Dispose();
      // screen_Paint draws through this cached Graphics, not through the event's own, so it is
      // recreated after every resize and the previous one disposed first.
      g = screen.CreateGraphics();
      Refresh();
    }
    
    /// <summary>Létrehozza a játékot.</summary>
    private void _CreateGame() {
      // Uses the current towerN and discCount, so settings changed from the menu apply only from
      // the next game on.
      towers = new Towers(towerN, discCount);
      towers.GameEnd += new EventHandler( towers_GameEnd );
    }
    
    /// <summary>Visszaáll a program kezdőpozícióra: alapértékekre, nincs játék, nincs megoldó.</summary>
    private void _Reset() {
      // Drops the game and the solver and stops the timer; callers must create a new game before
      // anything is drawn or clicked again.
      towers = null;
      solver = null;
      animating = false;
      solverTimer.Enabled = false;
      stepCount = 0;
    }
    
    /// <summary>Létrehozza a megoldót.</summary>
    private void _CreateSolver() {
      // Playback always moves all discs from tower 0 to tower 1 using tower 2 as the spare,
      // whatever towerN is.
      solver = new Solver(towers.DiscCount, 0, 1, 2);
      solverTimer.Enabled = true;
    }
    
    #region Event handler-ek
    /// <summary>Új kezdética, visszaáll alapokrafele.</summary>
    private void menuUj_Click(object sender, System.EventArgs e) {
      // Same sequence as playback minus the solver; animating stays false from _Reset, so the
      // mouse is active.
      _Reset();
      _CreateGame();
      _ResizeWindow();
    }
    /// <summary>Lejátszásba megy.</summary>
    private void menuAuto_Click(object sender, System.EventArgs e) {
      // Reset first so a running playback is stopped before its towers object is replaced.
      _Reset();
      animating = true;
      _CreateGame();
      _ResizeWindow();
      // After _CreateGame, because the solver is sized from towers.DiscCount.
      _CreateSolver();
    }
    
    /// <summary>A sebességgel kapcsolatos vezérlőket állítja be.</summary>
    private void _SetupSpeedRelatedControls() {
      switch( speed ) {
        case SPEED.SLOW: {
          // Intervals in milliseconds: 500, 100 and 10 give the 2, 10 and 100 moves per second
          // named in the menu texts; changing it on a running timer speeds up playback at once.
          solverTimer.Interval = 500;
          break;
        }
        case SPEED.FAST: {
          solverTimer.Interval = 100;
          break;
        }
        case SPEED.INSANE: {
          solverTimer.Interval = 10;
          break;
        }
        default: {
          // Only reachable for a speed value outside the three enum members.
          throw new IndexOutOfRangeException();
        }
      }
      menuSpeedSlow.Checked = ( speed == SPEED.SLOW );
      menuSpeedFast.Checked = ( speed == SPEED.FAST );
      menuSpeedInsane.Checked = ( speed == SPEED.INSANE );
    }
    /// <summary>Egy léptetés a megoldóban.</summary>
    private void solverTimer_Tick(object sender, System.EventArgs e) {
      // One solver move per tick, applied through the same MoveDisc as a manual drop, then
      // repainted.
      Solver.Command command = solver.Step();
      towers.MoveDisc( command.from, command.to );
      screen.Refresh();
    }
    /// <summary>Játékvége event handler-e.</summary>
    private void towers_GameEnd( object sender, EventArgs args ) {
      // Repaint before the message box so the finished position is visible while it is shown.
      screen.Refresh();
      solverTimer.Enabled = false;
      if( animating )
        MessageBox.Show( "A lejátszás befejeződött.", "Talvovik tornyai" );
      else {
        // Only manual games are scored; GoodEnough decides from disc count and move count whether
        // the result enters the list.
        if( toplists.GoodEnough( towers.DiscCount, stepCount ) ) {
          // Kept when the name dialog is cancelled, so a qualifying score is always added.
          string name = "Anonymous";
          StringInputForm form = new StringInputForm();
          form.Min = 1;
          form.Max = 32;
          form.Title = "Talvovik tornyai - Bekerültél a toplistába!";
          form.Question = "Neved a toplistához:";
          form.Value = name;
          form.ShowDialog();
          if( form.DialogResult == DialogResult.OK )
            name = form.Value;
          toplists.Add( towers.DiscCount, name, stepCount );
          try {
            // CreateText overwrites the file, so the whole list is written again each time.
            System.IO.StreamWriter file = System.IO.File.CreateText(HISCORE_FILE);
            toplists.Serialize(file);
            file.Close();
            file = null;
            // Shows the lists only after a successful save; a failure just reports the exception
            // text.
            menuTopLists_Click(this, new System.EventArgs());
          } catch (Exception e) {
            MessageBox.Show( "Nem sikerült elmenteni a toplistákat: " + e.ToString(), "Talvovik tornyai" );
          }
        }
        else
          MessageBox.Show( "Gratulálok!", "Talvovik tornyai" );
      }
      // Runs in every branch, after towers.DiscCount has been read above; the board stays empty
      // until a new game is started.
      _Reset();
    }
    #endregion
    #region Rajzolás és méretezés
    /// <summary>Kirajzolás.</summary>
    private void screen_Paint( object sender, System.Windows.Forms.PaintEventArgs e ) {
      // Nothing to draw before the first game or after a reset.
      if( towers == null )
        return;
      
      // korong adatai
      int discWidth = towers.DiscCount * DISCWMUL;
      // Example with 5 discs: discWidth 100, discWidth2 50, board height 90; tower 1 is centered
      // at 30 + 130 * 1 + 50 = 210, its base at y 120, 3 pixels tall (20 / 6 in integer division).
      int discWidth2 = discWidth / 2;
      // tábla magassága
      int boardHeight = (towers.DiscCount + 1) * DISCH;
      
      // tornyok
      for (int tn = 0; tn < towers.TowerN; tn++) {
        // toronycenter
        int towerCenter = PADDING + ( discWidth + PADDING ) * tn + discWidth2;
        // torony talpának magassága
        int towerHeight = PADDING + boardHeight;
        // torony talpának rajzolása
        g.FillRectangle(boneBrush, towerCenter - discWidth2, towerHeight, discWidth, DISCWMUL/6);
        // torony oszlopának rajzolása
        g.FillRectangle(boneBrush, towerCenter - 1, PADDING + 1, 3, boardHeight);
        
        // korongok rajzolása
        for (int dn = 0; dn < towers.GetDiscCount(tn); dn++) {
          // Index 0 is the bottom disc; disc dn is drawn DISCH * (dn + 1) above the base, so with
          // 5 discs the fifth sits at y 45.
          int discSize = towers[tn, dn];
          g.FillRectangle(brushes[discSize - 1], 
                          towerCenter - discSize * DISCWMUL / 2, 
                          towerHeight - (dn+1) * DISCH,
                          DISCWMUL*discSize,
                          DISCH);
        }
      }
      
      // drag rajzolása, ha épp van ilyen folyamat
      if( dragProperties.inAction ) {
        // The dragged disc stays drawn on its tower too, since it is only removed on a successful
        // drop; this copy is centered on the cursor, 7 pixels being about half of DISCH.
        int discWidth_ = dragProperties.size * DISCWMUL;
        g.FillRectangle(brushes[dragProperties.size - 1],
                        dragProperties.x - discWidth_ / 2,
                        dragProperties.y - 7,
                        discWidth_,
                        DISCH);
      }
    }
    #endregion
    #region egér
    /// <summary>Egér megmondása, hogy melyik torony van alatta?</summary>
    private int _AimTower( int x, int y ) {
      if( towers == null )
        return -1;
      // Each tower's hit box starts 10 pixels left of its drawn discs and ends 10 pixels right of
      // them: with 5 discs tower 0 spans x 20..140, tower 1 spans 150..270, and y 20..140 for all.
      int disctDist = towers.DiscCount * DISCWMUL + PADDING;
      int distWidth = towers.DiscCount * DISCWMUL + DISCWMUL;
      int boardHeight = (towers.DiscCount + 1) * DISCH + PADDING;
      for( int i = 0; i < towers.TowerN; i++ ) {
        // A point in the gap between boxes, such as x 145, matches no tower.
        if( x >= DISCWMUL + disctDist * i && x <= DISCWMUL + disctDist * i + distWidth 
         && y >= DISCWMUL && y <= DISCWMUL + boardHeight ) {
          return i;
        }
      }
      
      // Also returned when no game exists; callers treat any negative value as no tower.
      return -1;
    }
    /// <summary>Egérlenyomás.</summary>
    private void screen_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e ) {
      // ha épp demo üzem van, akkor nincs egérkezelés
      if( animating )
        return;
      // hol vagyunk? melyik torony felett?
      int aim = _AimTower( e.X, e.Y );
      // ha nem torony felett vagyunk, vagy üres a torony, akkor lépjünk ki
      if( aim < 0 || towers.GetDiscCount( aim ) == 0 )
        return;
      // minden készen áll, csak a korongot kell megjelölni mint dragolandót, majd dragolni
      dragProperties.inAction = true;
      // The top disc is the last index, GetDiscCount - 1, matching the bottom-up order used in
      // drawing.
      dragProperties.from = aim;
      dragProperties.size = towers[aim, towers.GetDiscCount( aim ) - 1];
      dragProperties.x = e.X;
      dragProperties.y = e.Y;
      screen.Refresh();
    }
    /// <summary>Egérmozgás.</summary>
    private void screen_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e ) {
      if( !dragProperties.inAction )
        return;
      dragProperties.x = e.X;
      dragProperties.y = e.Y;
      screen.Refresh();
    }
    /// <summary>Dragolás vége: a korong lerakása.</summary>
    private void screen_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e ) {
      if( !dragProperties.inAction )
        return;
      // Cleared before anything else so a drop outside every tower also ends the drag.
      dragProperties.inAction = false;
      // hol is engedtük el a korongot?
      int aim = _AimTower( e.X, e.Y );
      if( aim < 0 ) { // nem raktuk le sehova rendesen
        screen.Refresh();
        return;
      }
      try {
        // Counted before the move so stepCount already includes it if the GameEnd handler, which
        // reads stepCount, runs during MoveDisc.
        stepCount++;
        towers.MoveDisc( dragProperties.from, aim );
      }
      catch( Towers.InvalidMoveException ) {
        // A rejected move leaves the count as it was and the disc where it was.
        stepCount--;
      }
      screen.Refresh();
    }
    #endregion
    
    #region Főmenü-advanced
    /// <summary>Főmenü: a korongok számának bekérése.</summary>
    private void menuKorongok_Click(object sender, System.EventArgs e) {
      // Allowed range is 1..16, the number of disc colors; the value is used only from the next
      // game on.
      IntInputForm form = new IntInputForm();
      form.Min = 1;
      form.Max = maxDiscCount;
      form.Title = "Talvovik tornyai";
      form.Question = "Mennyi koronggal szeretnél játszani?";
      form.Value = discCount;
      form.ShowDialog();
      if( form.DialogResult == DialogResult.OK )
        discCount = (int)form.Value;
    }
    /// <summary>Program kilépése. Ide csak akkor ugrunk, ha akarunk.</summary>
    private void menuQuit_Click(object sender, System.EventArgs e) {
      Close();
    }
    
    /// <summary>Főmenü: lassú lejátszás.</summary>
    private void menuSpeedSlow_Click(object sender, System.EventArgs e) {
      // Each speed item sets the field and reapplies timer interval and radio checks together.
      speed = SPEED.SLOW;
      _SetupSpeedRelatedControls();
    }
    /// <summary>Főmenü: gyors lejátszás.</summary>
    private void menuSpeedFast_Click(object sender, System.EventArgs e) {
      speed = SPEED.FAST;
      _SetupSpeedRelatedControls();
    }
    /// <summary>Főmenü: őrült gyors lejátszás.</summary>
    private void menuSpeedInsane_Click(object sender, System.EventArgs e) {
      speed = SPEED.INSANE;
      _SetupSpeedRelatedControls();
    }
    /// <summary>Főmenü: a tornyok számának bekérése.</summary>
    private void menuTornyok_Click(object sender, System.EventArgs e) {
      IntInputForm form = new IntInputForm();
      // Tower count is limited to 3..5, again only for the next game.
      form.Min = 3;
      form.Max = 5;
      form.Title = "Talvovik tornyai";
      form.Question = "Mennyi toronnyal szeretnél játszani?";
      form.Value = towerN;
      form.ShowDialog();
      if( form.DialogResult == DialogResult.OK )
        towerN = (int)form.Value;
    }
    /// <summary>Névjegyet mutatok.</summary>
    private void menuNevjegy_Click(object sender, System.EventArgs e) {
      MessageBox.Show( "Talvovik Tornyai V1.0 (MS Visual C# .NET 2003)\n\nMinta Péter <minta.peter@hallgato.example>\nEVSATIA.GARROLIO, programtervező informatikus, esti", "Talvovik Tornyai" );
    }
    #endregion
    /// <summary>Toplisták megmutatása.</summary>
    private void menuTopLists_Click(object sender, System.EventArgs e) {
      // Opens on the list for the configured disc count, which can differ from the finished game's
      // if the setting was changed during it.
      TopForm form = new TopForm(toplists);
      form.DiscCount = discCount;
      form.ShowDialog();
      form = null;
    }
  }
}
