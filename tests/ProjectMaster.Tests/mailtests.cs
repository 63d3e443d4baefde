/*
 * Sends mail from the application to a local aiosmtpd server, which each test instance starts on a
 * free loopback port, and reads what arrived from the server's mailbox folder. The constructor
 * picks the port and waits for the server. start points the application's static mail settings at
 * that server, and Dispose kills the server and removes the folder. The three tests cover phase
 * reminders with alias expansion and templates, the address, alias, template and password helpers,
 * and the bug report form, including a failed send.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ProjectMaster.Tests
{
    /// <summary>
    /// Mail goes to the README's SMTP server, python3-aiosmtpd on 127.0.0.1, which this class
    /// starts; each message it receives is a file in maildir/new.
    /// </summary>
    public class mailtests : IDisposable
    {
        Process smtp;
        /// <summary>
        /// A GUID-named folder per instance keeps each instance's messages apart from any other's.
        /// </summary>
        string maildir = Path.Combine(Path.GetTempPath(), "pmmail" + Guid.NewGuid().ToString("N"));
        int port;

        public mailtests()
        {
            // Binding port 0 lets the system pick a free loopback port. The listener is stopped at
            // once so the SMTP server can bind that port instead.
            TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + maildir) { UseShellExecute = false });
            // Polls up to 100 times at 100 ms, about ten seconds in all, until a connection
            // succeeds, so the tests start once the server accepts connections. If it never
            // accepts, the loop simply ends.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            smtp.Kill();
            // Deleting the folder is best effort, and any error it raises is ignored.
            try { Directory.Delete(maildir, true); } catch { }
        }

        string[] received()
        {
            // Returns an empty array while the new folder does not exist, so a check made before
            // any mail arrives reads as zero messages.
            if (!Directory.Exists(maildir + "/new")) return new string[0];
            // Each file in new is one message, returned as its full text with headers.
            return Directory.GetFiles(maildir + "/new").Select(File.ReadAllText).ToArray();
        }

        mainform start()
        {
            ui.fresh();
            mainform m = ui.start();
            // These statics are set after the window starts, and every send below reads them: the
            // local server, the chosen port, no SSL and an empty password.
            mainform.smtpsvr = "127.0.0.1";
            mainform.smtpport = port;
            mainform.ssl = false;
            mainform.password = "";
            return m;
        }

        [Fact]
        public void phase_mail_goes_to_the_alias_addresses_with_the_template_text()
        {
            start();
            // Design sends from one address to the alias team, with boss as copy and remind as
            // template, and ends ten days from today, so [days] comes out as 10. Plain names one
            // address directly and has no template.
            string dir = ui.project("Alpha", "Owner",
                "0:Design,me@x.org,team,boss,3,remind,,,,,,2026-01-01," + DateTime.Now.AddDays(10).ToString("yyyy-MM-dd") + ",Phase",
                "0:Plain,me@x.org,c@d.org,,3,,,,,,,2026-01-01,2026-01-02,Phase");
            mainform.aliases = new[] { "team:a@b.org,c@d.org", "boss:e@f.org" };
            File.WriteAllText(ui.data("template/remind"), "[phase] of [project] ends in [days] days.");
            projectform pf = new projectform("");
            mainform.pform = pf;
            ui.get<ComboBox>(pf, "projname").Text = "Alpha";
            ui.call(pf, "loadproject");
            int[] idxs = { 0, 2 };
            // The form's private idxs field is set by reflection to this same array object.
            // Changing idxs[0] below therefore changes what the next double-click acts on: 0 picks
            // Design, then 1 picks Plain.
            typeof(projectform).GetField("idxs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(pf, idxs);
            ui.click(pf, "projectview_DoubleClick");
            idxs[0] = 1;
            ui.click(pf, "projectview_DoubleClick");
            string[] mails = received();
            // Each double-click sends one message, so two arrive in all.
            Assert.Equal(2, mails.Length);
            string m1 = mails.First(t => t.Contains("Design"));
            Assert.Contains("To: a@b.org, c@d.org", m1);
            Assert.Contains("Cc: e@f.org", m1);
            Assert.Contains("From: me@x.org", m1);
            Assert.Contains("Design of Alpha ends in 10 days.", m1);
            Assert.Contains("To: c@d.org", mails.First(t => t.Contains("Plain")));
            pf.Dispose();
        }

        [Fact]
        public void alias_template_and_address_rules()
        {
            start();
            // Alias addresses separated by ';' come out joined by ', ' in the To header.
            mainform.aliases = new[] { "team:a@b.org;c@d.org" };
            File.WriteAllText(ui.data("template/t"), "[project]/[phase]/[days] [phase]");
            // Every occurrence of a placeholder is replaced, so [phase] is filled in twice here.
            Assert.Equal("P/Ph/3 Ph", mainform.fixmail("t", "P", "Ph", "3"));
            // an invalid address is refused with a message and nothing is sent
            Assert.False(mainform.sendpmmail(null, "Ph", "me@x.org", "not-an-address", "", "x", ""));
            Assert.Contains("Invalid Mail To value!", ui.messages);
            Assert.False(mainform.validmail("a@b", "X"));
            Assert.True(mainform.validmail("a@b.org, c.d@e-f.org", "X"));
            // an alias stands for its addresses, other names are used as they are
            Assert.True(mainform.sendpmmail(null, "Ph", "me@x.org", "team, z@y.org", "", "body", "/data"), ui.messages);
            string mail = received().Single();
            Assert.Contains("To: a@b.org, c@d.org, z@y.org", mail);
            // The last argument appears as a Data Folder line in the message body.
            Assert.Contains("Data Folder: /data", mail);
            // a password is stored encrypted and comes back
            string enc = mainform.encrypt("secret");
            Assert.NotEqual("secret", enc);
            Assert.Equal("secret", mainform.decrypt(enc));
            // with SSL the plain server is not used
            mainform.ssl = true;
            // With ssl set, the send throws against the plain server, and the mailbox still holds
            // only the one earlier message.
            Assert.ThrowsAny<Exception>(() => mainform.sendmymail(null, "s", "me@x.org", "a@b.org", "", "", "b"));
            Assert.Single(received());
        }

        [Fact]
        public void bug_report_is_mailed_with_attachment_log_and_project()
        {
            start();
            string dir = ui.project("Alpha", "Owner", "0:Design,,,,,,,,,,,2026-01-01,2026-01-20,Phase");
            // Fills the main window's project list and selects the project, whose file is attached
            // below as _project.
            mainform.getprojects(mainform.mform.projname);
            mainform.mform.projname.SelectedItem = "local_Alpha";
            string att = Path.Combine(ui.home, "shot.txt");
            File.WriteAllText(att, "attached");
            bugform b = new bugform();
            TextBox from = ui.get<TextBox>(b, "from");
            from.Text = "bad";
            // Each refused click shows its message and sends nothing, which the empty mailbox then
            // confirms.
            ui.click(b, "btnmail_Click");
            Assert.Contains("Invalid from mail address", ui.messages);
            from.Text = "me@x.org";
            ui.click(b, "btnmail_Click");
            Assert.Contains("Please specify subject", ui.messages);
            Assert.Empty(received());
            ui.get<TextBox>(b, "subject").Text = "It broke";
            ui.get<TextBox>(b, "attach").Text = att;
            ui.get<CheckBox>(b, "loginc").Checked = true;
            ui.get<CheckBox>(b, "attachproj").Checked = true;
            // a failed send keeps the report and is not logged as sent
            int port = mainform.smtpport;
            // No server listens on port 1, so this send fails; the real port is put back straight
            // after.
            mainform.smtpport = 1;
            ui.click(b, "btnmail_Click");
            mainform.smtpport = port;
            Assert.Contains("Send bug report failed", ui.messages);
            // The failure keeps the form's fields as they were and writes no sent entry to the
            // log.
            Assert.Equal(att, ui.get<TextBox>(b, "attach").Text);
            Assert.DoesNotContain("send bug report", File.ReadAllText(ui.data("_log")));
            ui.click(b, "btnmail_Click");
            string mail = received().Single();
            // The subject gets the product name and its version appended in brackets.
            Assert.Contains("Subject: It broke on ProjectMaster [ " + mainform.version + " ]", mail);
            // The attached file, the log and the project file arrive as three separate
            // attachments.
            Assert.Contains("filename=shot.txt", mail);
            Assert.Contains("filename=log", mail);
            Assert.Contains("filename=_project", mail);
            Assert.Equal("3", File.ReadAllText(ui.data("temp/bugnum")));
        }
    }
}
