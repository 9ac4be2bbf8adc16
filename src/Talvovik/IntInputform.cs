/*
 * Modal dialog that asks for one integer through a NumericUpDown, set up by the caller through
 * Title, Question, Min, Max and Value before ShowDialog. The OK button carries DialogResult.OK and
 * Cancel carries DialogResult.Cancel, so callers read the outcome from DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talvovik
{
  /// <summary>
  /// Egész szám bekérésére szolgáló ablak.
  /// </summary>
  public class IntInputForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label questionLabel;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.NumericUpDown numericUpDown;
    private bool ok;
    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    
    public IntInputForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // Stays false unless OK is clicked with the value in range; Escape or the close box leave it
      // false.
      ok = false;
    }
    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    /// <summary>Ablak címe.</summary>
    public string Title {
      get { 
        return this.Text;
      }
      set { 
        this.Text = value;
      }
    }
    /// <summary>Kérdés megfogalmazása.</summary>
    public string Question {
      get { 
        return questionLabel.Text;
      }
      set { 
        questionLabel.Text = value;
      }
    }
    /// <summary>Numberbox minimális értéke.</summary>
    public decimal Min {
      get { 
        return numericUpDown.Minimum;
      }
      set {
        numericUpDown.Minimum = value;
      }
    }
    /// <summary>Numberbox maximális értéke.</summary>
    public decimal Max {
      get { 
        return numericUpDown.Maximum;
      }
      set {
        numericUpDown.Maximum = value;
      }
    }
    /// <summary>Numberbox befektetett értéke.</summary>
    public decimal Value {
      get { 
        return numericUpDown.Value;
      }
      set {
        // Set Min and Max first: NumericUpDown throws ArgumentOutOfRangeException for a value
        // outside its current range, whose default maximum is 100.
        numericUpDown.Value = value;
      }
    }
    /// <summary>OK released-e.</summary>
    public bool Ok {
      get { 
        return ok;
      }
    }
    
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.numericUpDown = new System.Windows.Forms.NumericUpDown();
      this.questionLabel = new System.Windows.Forms.Label();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
      this.SuspendLayout();
      // 
      // numericUpDown
      // 
      this.numericUpDown.Location = new System.Drawing.Point(280, 8);
      this.numericUpDown.Name = "numericUpDown";
      this.numericUpDown.TabIndex = 0;
      this.numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // questionLabel
      // 
      this.questionLabel.Location = new System.Drawing.Point(16, 10);
      this.questionLabel.Name = "questionLabel";
      this.questionLabel.Size = new System.Drawing.Size(248, 16);
      this.questionLabel.TabIndex = 1;
      this.questionLabel.Text = "THE_QUESTION_PLEASE_FILL";
      this.questionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // okButton
      // 
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Location = new System.Drawing.Point(16, 40);
      this.okButton.Name = "okButton";
      this.okButton.TabIndex = 2;
      this.okButton.Text = "OK";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(320, 40);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.TabIndex = 3;
      this.cancelButton.Text = "Mégsem";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // IntInputForm
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(408, 70);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.questionLabel);
      this.Controls.Add(this.numericUpDown);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "IntInputForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "THE_TITLE_FILL_PLEASE";
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>Nyomott egy OK-t.</summary>
    private void okButton_Click(object sender, System.EventArgs e)
    {
      // NumericUpDown keeps Value within Minimum..Maximum, so this test normally passes and the
      // form closes with the OK result the button already carries.
      if (numericUpDown.Value >= numericUpDown.Minimum && numericUpDown.Value <= numericUpDown.Maximum) {
        ok = true;
        Close();
      }
    }

    /// <summary>Nyomott Cancel-t.</summary>
    private void cancelButton_Click(object sender, System.EventArgs e)
    {
      // Ends ShowDialog with the Cancel result set on the button, leaving ok false.
      Close();
    }
  }
}
