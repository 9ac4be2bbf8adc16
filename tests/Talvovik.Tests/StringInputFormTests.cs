/*
 * Checks the name dialog's length check. ClickOk fills the form without showing it, raises
 * okButton's protected OnClick by reflection, and reads back DialogResult.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Talvovik.Tests {
  public class StringInputFormTests {
    /// <summary>Clicks OK on the name dialog as FMain sets it up, without showing it.</summary>
    static DialogResult ClickOk(string name) {
      using (StringInputForm form = new StringInputForm()) {
        form.Min = 1;
        form.Max = 32;
        form.Value = name;
        Private.Call(form.Controls["okButton"], "OnClick", EventArgs.Empty);
        return form.DialogResult;
      }
    }

    [Fact]
    public void OkKeepsTheDialogOpenForAnOutOfRangeNameAndClosesItForAValidOne() {
      // An empty name falls below Min 1 and 33 characters exceed Max 32, so both leave
      // DialogResult at None.
      Assert.Equal(DialogResult.None, ClickOk(""));
      Assert.Equal(DialogResult.None, ClickOk(new string('x', 33)));
      Assert.Equal(DialogResult.OK, ClickOk("Kiss Anna"));
    }
  }
}
