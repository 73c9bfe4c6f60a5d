/*
 * Tests run the upgrade window against the shared "board" fixture. Each test writes a settings
 * file naming the upgrade image, opens the main window and builds an upgrade window over its
 * private board and Modbus links. It runs the checks, then closes the main window even when a
 * check fails.
 */
using System.IO;
using System.Linq;
using Modbus;
using Xunit;

namespace NemesisIIGUI.Tests
{
    [Collection("board")]
    public class UpgradeFormTests
    {
        private readonly Board board;

        public UpgradeFormTests(Board board)
        {
            this.board = board;
        }

        /// <summary>
        /// The upgrade window as the Upgrade... menu item opens it, over the main window's links.
        /// </summary>
        private void withUpgradeForm(string file, System.Action<UpgradeForm> job)
        {
            Board.WriteConfig(false, "<Settings><UpgradeFileName>" + file + "</UpgradeFileName></Settings>");
            MainForm form = UI.Open();
            try
            {
                using (UpgradeForm upgrade = new UpgradeForm(UI.Get<NemesisIIBoard>(form, "board"), UI.Get<ModbusRTU>(form, "modbus")))
                {
                    upgrade.Show();
                    job(upgrade);
                }
            }
            finally
            {
                UI.Close(form);
            }
        }

        [Fact]
        public void UpgradeSendsTheFileFromOffset4096ThroughTheBootloader()
        {
            string file = Path.Combine(Board.Dir, "App.bin");
            // 4296 bytes, where i / 256 shifts each 256-byte run so an offset error shows: byte
            // 4096 is 16. The 200 bytes past 4096 are three 64-byte blocks plus 8, leaving 56
            // bytes of fill.
            byte[] image = Enumerable.Range(0, 4096 + 200).Select(i => (byte)(i * 7 + i / 256)).ToArray();
            File.WriteAllBytes(file, image);
            withUpgradeForm(file, upgrade =>
            {
                UI.Call(upgrade, "btnUpgrade_Click");
                // The upgrade stops at this prompt until the board restarts.
                Assert.True(UI.WaitFor(() => UI.Text(upgrade, "lblStatus") == "Please power cycle the Nemesis II Board"));
                board.PowerCycle();
                // Allows 20 seconds, and reports the last status text if it times out.
                Assert.True(UI.WaitFor(() => UI.Text(upgrade, "lblStatus") == "Upgrade Complete", 20000), UI.Text(upgrade, "lblStatus"));
                // The last block is filled up to 64 bytes with 0xFF.
                Assert.Equal(image.Skip(4096).Concat(Enumerable.Repeat((byte)0xFF, 56)), File.ReadAllBytes(Board.Image));
            });
        }

        [Fact]
        public void GetAppVersionShowsTheFirmwareVersionWords()
        {
            withUpgradeForm("App.bin", upgrade =>
            {
                UI.Call(upgrade, "btnGetAppVersion_Click");
                Assert.Equal("v2.13.0042", UI.Text(upgrade, "lblStatus"));
            });
        }
    }
}
