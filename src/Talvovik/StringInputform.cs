/*
 * Modal dialog that asks for a line of text, with Min and Max as inclusive length bounds the
 * caller sets before ShowDialog. Unlike the integer dialog, the OK button has no DialogResult of
 * its own: okButton_Click sets DialogResult.OK and closes only when the length is within bounds,
 * so a too short or too long entry keeps the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talvovik
{
  /// <summary>
  /// Szöveg bekérésére szolgáló ablak.
  /// </summary>
  public class StringInputForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label questionLabel;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.TextBox textBox;
    private bool ok;
    /// <summary>
    /// Both start at zero, so unless Max is set only an empty text passes the OK check.
    /// </summary>
    private decimal min;
    private decimal max;
    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    
    public StringInputForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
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
    /// <summary>A szöveg minimális hossza.</summary>
    public decimal Min {
      get { 
        return min;
      }
      set {
        min = value;
      }
    }
    /// <summary>A szöveg maximális hossza.</summary>
    public decimal Max {
      get { 
        return max;
      }
      set {
        max = value;
      }
    }
    /// <summary>A beírt szöveg.</summary>
    public string Value {
      get { 
        return textBox.Text;
      }
      set {
        // Replaces the designer's placeholder text; callers set this to supply the starting text.
        textBox.Text = value;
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
    private void InitializeComponent() {
      this.questionLabel = new System.Windows.Forms.Label();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.textBox = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // questionLabel
      // 
      this.questionLabel.Location = new System.Drawing.Point(16, 10);
      this.questionLabel.Name = "questionLabel";
      this.questionLabel.Size = new System.Drawing.Size(216, 16);
      this.questionLabel.TabIndex = 1;
      this.questionLabel.Text = "THE_QUESTION_PLEASE_FILL";
      this.questionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // okButton
      // 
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
      // textBox
      // 
      this.textBox.Location = new System.Drawing.Point(248, 8);
      this.textBox.Name = "textBox";
      this.textBox.Size = new System.Drawing.Size(144, 20);
      this.textBox.TabIndex = 4;
      this.textBox.Text = "textBox1";
      // 
      // StringInputForm
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(408, 70);
      this.Controls.Add(this.textBox);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.questionLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "StringInputForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "THE_TITLE_FILL_PLEASE";
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>Nyomott egy OK-t.</summary>
    private void okButton_Click(object sender, System.EventArgs e) {
      // Example with Min 1 and Max 32: an empty name (length 0) or a 33-character one fails,
      // nothing happens and the dialog stays open; the int length is compared as a decimal.
      if (textBox.Text.Length >= min && textBox.Text.Length <= max) {
        ok = true;
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    /// <summary>Nyomott Cancel-t.</summary>
    private void cancelButton_Click(object sender, System.EventArgs e) {
      // Closes with the Cancel result, so callers keep whatever default they set in Value.
      Close();
    }
  }
}
