/*
 * Tests the system settings form. Saving writes a settings file read by position, applies the
 * values to mainform's static fields at once, and a restart reads them back. c forwards to ui.get
 * so that controls are fetched by name. The second test walks the save checks one bad field at a
 * time, with no refused save writing the file. It then switches the running version to another
 * version folder beside the program, and finally removes that folder and restores the version.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    public class sysconftests
    {
        static T c<T>(Form f, string name)
        {
            // Passes f and name straight to ui.get, shortening the many control lookups.
            return ui.get<T>(f, name);
        }

        [Fact]
        public void settings_are_saved_applied_and_read_again()
        {
            ui.fresh();
            mainform m = ui.start();
            sysconfform f = new sysconfform();
            // The px field starts out showing the current dps[0].
            Assert.Equal(mainform.dps[0].ToString(), c<TextBox>(f, "daypx").Text);
            c<TextBox>(f, "daypx").Text = "30";
            f.clevel.SelectedIndex = 0;
            f.vlevel.SelectedIndex = 1;
            f.loglpp.Text = "200";
            f.saveday.Text = "15";
            c<CheckBox>(f, "savelog").Checked = true;
            c<TextBox>(f, "mymaddr").Text = "me@x.org";
            c<TextBox>(f, "smtpsvr").Text = "127.0.0.1";
            c<TextBox>(f, "smtpport").Text = "2525";
            c<TextBox>(f, "password").Text = "pw";
            c<TextBox>(f, "mailsvr").Text = "/bin/true";
            c<CheckBox>(f, "netenv").Checked = true;
            ui.click(f, "btnsave_Click");
            // Split on the platform newline, the file has 25 fields read by index: 5 holds px/day,
            // 12 the clevel index, 22 the password and 23 the port.
            string[] lines = File.ReadAllText(mainform.sysconf).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(25, lines.Length);
            Assert.Equal("30", lines[5]);
            Assert.Equal("True", lines[10]);
            Assert.Equal("0", lines[12]);
            Assert.Equal("2525", lines[23]);
            Assert.NotEqual("pw", lines[22]);
            // The password is stored transformed, and mainform.decrypt turns it back into pw.
            Assert.Equal("pw", mainform.decrypt(lines[22]));
            // applied at once
            Assert.Equal(30, mainform.dps[0]);
            // clevel index 0 becomes logLevel 4, and vlevel index 1 becomes the char '1'.
            Assert.Equal(4, mainform.log.logLevel);
            Assert.Equal('1', mainform.log.vlevel);
            Assert.Equal(2525, mainform.smtpport);
            Assert.True(m.titmimexport.Available);
            // the form shows them again, and so does a restart
            f = new sysconfform();
            Assert.Equal("30", c<TextBox>(f, "daypx").Text);
            Assert.Equal("pw", c<TextBox>(f, "password").Text);
            Assert.True(c<CheckBox>(f, "netenv").Checked);
            // dps[0] and the password are changed in memory before the restart, so the asserts
            // after it only pass when the values are read from the file.
            mainform.dps[0] = 20;
            mainform.password = "";
            m = ui.start();
            Assert.Equal(30, mainform.dps[0]);
            Assert.Equal("pw", mainform.password);
            Assert.Equal(4, mainform.log.logLevel);
            Assert.Equal("15", mainform.log.saveday);
            Assert.True(m.titmimexport.Available);
        }

        [Fact]
        public void bad_values_are_refused_and_a_version_can_be_chosen()
        {
            ui.fresh();
            mainform m = ui.start();
            sysconfform f = new sysconfform();
            c<TextBox>(f, "mymaddr").Text = "me@x.org";
            // Save reports one bad field per click. Fixing each in turn moves on to the next
            // message: px, then lines per page, then mail address, then mail server path.
            c<TextBox>(f, "daypx").Text = "abc";
            ui.click(f, "btnsave_Click");
            Assert.Contains("Invalid Px / Unit or Smtp Port value!", ui.messages);
            c<TextBox>(f, "daypx").Text = "20";
            f.loglpp.Text = "many";
            ui.click(f, "btnsave_Click");
            Assert.Contains("Invalid Lines / Page value!", ui.messages);
            f.loglpp.Text = "100";
            c<TextBox>(f, "mymaddr").Text = "nobody";
            ui.click(f, "btnsave_Click");
            Assert.Contains("Invalid Mail Address value!", ui.messages);
            c<TextBox>(f, "mymaddr").Text = "me@x.org";
            c<TextBox>(f, "mailsvr").Text = "/no/such/program";
            ui.click(f, "btnsave_Click");
            Assert.Contains("Invalid mail server path!", ui.messages);
            // No refused save wrote the settings file, and the save button stays enabled.
            Assert.False(File.Exists(mainform.sysconf));
            Assert.True(ui.get<Label>(f, "btnsave").Enabled);
            // another version folder beside the program becomes the running one
            string v = Path.Combine(mainform.exepath, "9.9");
            Directory.CreateDirectory(v);
            try
            {
                c<TextBox>(f, "mailsvr").Text = "";
                f = new sysconfform();
                Assert.Equal("1.0", f.runversion.Text);
                c<TextBox>(f, "mymaddr").Text = "me@x.org";
                f.runversion.SelectedItem = "9.9";
                Assert.True(ui.get<Label>(f, "btnsave").Enabled);
                ui.click(f, "btnsave_Click");
                // Saving makes 9.9 the running version and writes it to field 1.
                Assert.Equal("9.9", mainform.version);
                Assert.Equal("9.9", File.ReadAllLines(mainform.sysconf)[1]);
                // it stays after a restart and a later Save of another field, which alone is logged
                mainform.version = "1.0";
                m = ui.start();
                Assert.Equal("9.9", mainform.version);
                f = new sysconfform();
                // Changing only Year Px keeps field 1 at 9.9, and the last log line names only
                // that field.
                c<TextBox>(f, "yearpx").Text = "3";
                ui.click(f, "btnsave_Click");
                Assert.Equal("9.9", File.ReadAllLines(mainform.sysconf)[1]);
                Assert.EndsWith("Modify Year Px fields in System Config!", File.ReadAllLines(ui.data("_log")).Last());
            }
            finally
            {
                // The finally block runs even when an assert fails, so the folder is removed and
                // the version set back to 1.0 for the other tests.
                Directory.Delete(v);
                mainform.version = "1.0";
            }
        }
    }
}
