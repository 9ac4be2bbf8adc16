/*
 * Shows one disc count's top list in a fixed-size dialog. The constructor builds the controls and
 * keeps the Toplists. Setting DiscCount sets the title and rebuilds the list-view rows from that
 * count's entries, numbered 1., 2., … in list order. The close button returns OK and serves as
 * both the Enter and the Escape button.
 */
using System.Windows.Forms;

namespace Talvovik {
  /// <summary>
  /// Egy korongszám toplistáját mutató ablak.
  /// </summary>
  public class TopForm : System.Windows.Forms.Form {
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.ListView listView;
    private System.Windows.Forms.ColumnHeader rankColumn;
    private System.Windows.Forms.ColumnHeader nameColumn;
    private System.Windows.Forms.ColumnHeader stepsColumn;
    private System.Windows.Forms.Button closeButton;
    /// <summary>A megmutatandó toplisták.</summary>
    private Toplists toplists;
    /// <summary>Melyik korongszám toplistája látszik.</summary>
    private int discCount;
    
    /// <summary>Konstruktor.</summary>
    public TopForm( Toplists toplists ) {
      InitializeComponent();
      this.toplists = toplists;
    }
    /// <summary>Melyik korongszám toplistáját mutatjuk.</summary>
    public int DiscCount {
      get {
        return discCount;
      }
      set {
        discCount = value;
        titleLabel.Text = discCount + " korong toplistája";
        // Clearing first lets DiscCount be set again for another count without leaving the old
        // rows.
        listView.Items.Clear();
        int rank = 1;
        // The indexer reads lists[discCount - 1], so a count outside 1..16 throws here.
        foreach( Toplists.Entry entry in toplists[discCount] ) {
          listView.Items.Add( new ListViewItem( new string[] { rank + ".", entry.name, entry.steps.ToString() } ) );
          rank++;
        }
      }
    }
    
    #region Windows Form Designer generated code
    /// <summary>
    /// Komponensek beállításai.
    /// </summary>
    private void InitializeComponent() {
      this.titleLabel = new System.Windows.Forms.Label();
      this.listView = new System.Windows.Forms.ListView();
      this.rankColumn = new System.Windows.Forms.ColumnHeader();
      this.nameColumn = new System.Windows.Forms.ColumnHeader();
      this.stepsColumn = new System.Windows.Forms.ColumnHeader();
      this.closeButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // titleLabel
      // 
      this.titleLabel.Location = new System.Drawing.Point(16, 10);
      this.titleLabel.Name = "titleLabel";
      this.titleLabel.Size = new System.Drawing.Size(296, 16);
      this.titleLabel.TabIndex = 0;
      this.titleLabel.Text = "THE_TITLE_FILL_PLEASE";
      // 
      // listView
      // 
      this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.rankColumn,
            this.nameColumn,
            this.stepsColumn});
      this.listView.FullRowSelect = true;
      this.listView.Location = new System.Drawing.Point(16, 32);
      this.listView.Name = "listView";
      this.listView.Size = new System.Drawing.Size(296, 200);
      this.listView.TabIndex = 1;
      this.listView.View = System.Windows.Forms.View.Details;
      // 
      // rankColumn
      // 
      this.rankColumn.Text = "Helyezés";
      this.rankColumn.Width = 70;
      // 
      // nameColumn
      // 
      this.nameColumn.Text = "Név";
      this.nameColumn.Width = 150;
      // 
      // stepsColumn
      // 
      this.stepsColumn.Text = "Lépések";
      this.stepsColumn.Width = 70;
      // 
      // closeButton
      // 
      this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.closeButton.Location = new System.Drawing.Point(124, 240);
      this.closeButton.Name = "closeButton";
      this.closeButton.TabIndex = 2;
      this.closeButton.Text = "Bezár";
      // 
      // TopForm
      // 
      this.AcceptButton = this.closeButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.closeButton;
      this.ClientSize = new System.Drawing.Size(328, 272);
      this.Controls.Add(this.closeButton);
      this.Controls.Add(this.listView);
      this.Controls.Add(this.titleLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TopForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Talvovik tornyai - Toplisták";
      this.ResumeLayout(false);

    }
    #endregion
  }
}
