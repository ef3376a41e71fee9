/*
 * Opens the main window and checks that the GC type, driver object list, offline status and
 * culture choices are filled in when it starts.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace OzDriverTester.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOffersTheShippedGCType()
        {
            Ui.Run(() =>
            {
                frmMain main = Ui.NewMain();
                ComboBox types = Ui.Get<ComboBox>(main, "cmbGCType");
                Assert.Equal("7890 GC", types.Text);
                Assert.Equal("7890 GC", ((RCDriverObjectInfo)types.SelectedItem).ModuleName);
                // The selected 7890 entry must carry 10 driver objects.
                Assert.Equal(10, ((RCDriverObjectInfo)types.SelectedItem).RCObj.Count);
                Assert.Equal("GC Offline", Ui.Get<Label>(main, "lblStatus").Text);
                Assert.NotEmpty(Ui.Get<ComboBox>(main, "comboUICulture").Items);
                main.Close();
            });
        }
    }
}
