/*
 * Drives a ConvertForm built by Program.CreateForm from a CSV written to a per-test temp folder.
 * It clicks controls through PerformClick, reads private controls by reflection, and checks the
 * .vcf files, label text and count of message boxes. Run does the work: a 100 ms WinForms timer
 * hands every other visible form to a close callback while the UI loop is pumped. Program.isDemo
 * and Program.OutputLocation are static, so the constructor and Dispose set and restore them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VCardFromCSV.Tests
{
    /// <summary>
    /// Runs the Convert Form as Program starts it: a real window (under Xvfb), real clicks, and
    /// the message boxes closed by a timer as soon as they show.
    /// </summary>
    public class ConvertFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder, and
        /// Dispose deletes it with every file written.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "vcardtests", Guid.NewGuid().ToString());
        /// <summary>
        /// Captured before a test changes the static flag, so that Dispose can put the trial
        /// setting back for the next test.
        /// </summary>
        readonly bool wasDemo = Program.isDemo;
        /// <summary>
        /// Every other form the timer saw; it is a set, so a box still open on a later tick counts
        /// once, and tests assert its Count as the number shown.
        /// </summary>
        readonly HashSet<Form> boxes = new HashSet<Form>();
        ConvertForm form;

        public ConvertFormTests()
        {
            Directory.CreateDirectory(dir);
            Program.OutputLocation = dir;
        }

        public void Dispose()
        {
            Program.isDemo = wasDemo;
            form?.Dispose();
            Directory.Delete(dir, true);
        }

        void Open(params string[] csvLines)
        {
            string csv = Path.Combine(dir, "contacts.csv");
            File.WriteAllLines(csv, csvLines);
            form = Program.CreateForm(csv);
            form.Show();
        }

        T Control<T>(string name)
        {
            // GetField gives null for a name the form lacks, so a misspelt control name ends in a
            // NullReferenceException here.
            return (T)typeof(ConvertForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs the action with every other form (a message box, the folder dialog) handed to
        /// close, and pumps events until done holds
        /// </summary>
        void Run(Action action, Action<Form> close, Func<bool> done)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // The tick runs on the UI thread, also inside the modal loop of a dialog the
                // action opened, which lets it close that dialog while PerformClick is still
                // blocked.
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                    {
                        boxes.Add(f);
                        // BeginInvoke defers close until the tick has returned; setting
                        // DialogResult on the modal folder dialog closes it with that result.
                        f.BeginInvoke(new Action(() => close(f)));
                    }
                };
                timer.Start();
                action();
                DateTime until = DateTime.Now.AddSeconds(30);
                while (!done() && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.True(done());
            }
        }

        void Click(string control)
        {
            object c = Control<object>(control);
            // Reflection reaches PerformClick on buttons and radio buttons alike; done holds at
            // once because any box opens and closes inside the click.
            Run(() => c.GetType().GetMethod("PerformClick").Invoke(c, null), f => f.Close(), () => true);
        }

        string[] Convert()
        {
            TextBox label = Control<TextBox>("lblMessage");
            // Cleared so that text left from an earlier conversion cannot satisfy the wait at
            // once.
            label.Text = string.Empty;
            Run(() => Control<Button>("btnConvertNow").PerformClick(), f => f.Close(), () => label.Text.EndsWith("processed") || label.Text == "Export failed");
            return Directory.GetFiles(dir, "*.vcf").Select(Path.GetFileName).ToArray();
        }

        [Fact]
        public void StartReadsTheCsvAndMapsEachHeaderToItsField()
        {
            Open("FirstName,CompanyName", "Ann,\"Acme, Inc.\"");

            Assert.Equal(new[] { "Ann", "Acme, Inc." }, form.MyDataTable.Rows[0].ItemArray);
            Assert.Equal(new[] { "FirstName", "CompanyName" }, form.lstMapping.Select(m => m.ExcelColumn));
            Assert.Equal(new[] { "FirstName", "CompanyName" }, form.lstMapping.Select(m => m.VCardColumn));
            Assert.True(Program.isDemo);
        }

        [Fact]
        public void BrowseSetsTheOutputFolderAndCancelKeepsIt()
        {
            Open("FirstName", "Ann");
            FolderBrowserDialog dialog = Control<FolderBrowserDialog>("folderBrowserDialog1");
            string chosen = Directory.CreateDirectory(Path.Combine(dir, "chosen")).FullName;
            dialog.SelectedPath = chosen;
            // The first browse is confirmed and takes chosen. The second is cancelled after
            // SelectedPath changes to dir, so cancel must leave both the static path and the text
            // box unchanged.
            Run(() => Control<Button>("btnBrowse").PerformClick(), f => f.DialogResult = DialogResult.OK, () => true);
            dialog.SelectedPath = dir;
            Run(() => Control<Button>("btnBrowse").PerformClick(), f => f.DialogResult = DialogResult.Cancel, () => true);

            Assert.Equal(chosen, Program.OutputLocation);
            Assert.Equal(chosen, Control<TextBox>("txtOutput").Text);
        }

        [Fact]
        public void TrialSelectsVersion21AndFallsBackFromTheFullVersionChoices()
        {
            Open("FirstName", "Ann");
            Assert.True(Control<RadioButton>("rdVersion2").Checked);

            // In trial mode each click shows one box and switches back, hence two boxes and the
            // 2.1 and multiple buttons still checked.
            Click("rdVersion3");
            Click("rdSingle");

            Assert.Equal(2, boxes.Count);
            Assert.True(Control<RadioButton>("rdVersion2").Checked);
            Assert.True(Control<RadioButton>("rdMultiple").Checked);
        }

        [Fact]
        public void TrialConvertsTheFirst10RowsToOneVersion21CardEach()
        {
            // There are twelve data rows: one with only an e-mail, then Ann1 to Ann11. The trial
            // keeps the first 10, so the blank-name row becomes vcard__ plus five hex digits, Ann1
            // to Ann9 get files, and Ann10 and Ann11 get none.
            Open(new[] { "FirstName,LastName,EmailAddress,MobileTelephoneNumber", ",,nobody@example.com," }
                .Concat(Enumerable.Range(1, 11).Select(i => "Ann" + i + ",Lee,ann" + i + "@example.com,555-" + i)).ToArray());

            string[] files = Convert();

            Assert.Equal(10, files.Length);
            Assert.Single(files, f => Regex.IsMatch(f, @"^vcard__[0-9a-f]{5}\.vcf$"));
            Assert.Equal(9, files.Count(f => Regex.IsMatch(f, @"^Ann[1-9]_Lee__[0-9a-f]{5}\.vcf$")));
            Assert.Equal(new[] { "BEGIN:VCARD", "VERSION:2.1", "N:Lee;Ann1;;", "FN:Ann1 Lee", "TEL;CELL:555-1",
                "EMAIL;INTERNET:ann1@example.com", "END:VCARD" }, Card("Ann1_Lee_"));
            Assert.Single(boxes);
            Assert.Equal("Top 10 v-cards processed", Control<TextBox>("lblMessage").Text);
            Assert.Equal(10, Control<ProgressBar>("progressBar1").Value);
        }

        [Fact]
        public void FullVersionWritesVersion30Cards()
        {
            Program.isDemo = false;
            Open("FirstName,LastName", "Ann,Lee", "Bob,Ray");
            Click("rdVersion3");

            string[] files = Convert();

            Assert.Equal(2, files.Length);
            Assert.All(files, f => Assert.Equal("VERSION:3.0", File.ReadAllLines(Path.Combine(dir, f))[1]));
            Assert.Empty(boxes);
            Assert.Equal("All v-cards processed", Control<TextBox>("lblMessage").Text);
        }

        [Fact]
        public void FullVersionWritesOneFileWithEveryCardInTableOrder()
        {
            Program.isDemo = false;
            Open("FirstName", "Ann", "Bob", "Cy");
            Click("rdSingle");

            string file = Assert.Single(Convert());

            Assert.Matches(@"^Single_VCF_[0-9a-f]{3}\.vcf$", file);
            string[] lines = File.ReadAllLines(Path.Combine(dir, file));
            Assert.Equal(3, lines.Count(l => l == "BEGIN:VCARD"));
            // Cards come in row order, and each FN keeps a trailing space when there is no last
            // name.
            Assert.Equal(new[] { "FN:Ann ", "FN:Bob ", "FN:Cy " }, lines.Where(l => l.StartsWith("FN:")));
        }

        [Fact]
        public void CardsFollowTheFieldRules()
        {
            Open("FirstName,MiddleName,LastName,Categories1,Categories2,Categories3,Senstivity,Gender,Birthday,WeddingAnniversary,Unknown",
                "Ann,Marie,Lee,a,,c,COMPANYCONFIDENTIAL,FEMALE,notadate,2001-02-03,zzz",
                "Bob,,Ray,x,y,z,personal,Male,1990-05-01,,",
                "A/B,,Lee,,,,whatever,other,,,");
            // This adds a second mapping of FirstName to Notes. The expected cards still hold no
            // NOTE line, just as the Unknown column adds none.
            form.lstMapping.Add(new MappingClass { ExcelColumn = "FirstName", VCardColumn = "Notes" });

            Convert();

            // Empty Categories2 is dropped, COMPANYCONFIDENTIAL gives CONFIDENTIAL, FEMALE gives
            // Female and notadate gives no BDAY. In the third row, A/B becomes A_B in the file
            // name, and whatever and other give no CLASS or X-GENDER.
            Assert.Equal(new[] { "BEGIN:VCARD", "VERSION:2.1", "N:Lee;Ann;Marie;", "FN:Ann Marie Lee", "CATEGORIES:a,c",
                "X-ANNIVERSARY:2001-02-03", "CLASS:CONFIDENTIAL", "X-GENDER:Female", "END:VCARD" }, Card("Ann_Lee_"));
            Assert.Equal(new[] { "BEGIN:VCARD", "VERSION:2.1", "N:Ray;Bob;;", "FN:Bob Ray", "CATEGORIES:x,y,z",
                "BDAY:1990-05-01", "CLASS:PERSONAL", "X-GENDER:Male", "END:VCARD" }, Card("Bob_Ray_"));
            Assert.Equal(new[] { "BEGIN:VCARD", "VERSION:2.1", "N:Lee;A/B;;", "FN:A/B Lee", "END:VCARD" }, Card("A_B_Lee_"));
        }

        [Fact]
        public void ConvertReportsAnOutputFolderThatCannotBeWritten()
        {
            Program.isDemo = false;
            Open("FirstName", "Ann");
            // The folder does not exist, so both the per-contact and single-file paths must write
            // nothing, show one box each and end with Export failed.
            Program.OutputLocation = Path.Combine(dir, "missing");

            Assert.Empty(Convert());
            Click("rdSingle");
            Assert.Empty(Convert());

            Assert.Equal(2, boxes.Count);
            Assert.Equal("Export failed", Control<TextBox>("lblMessage").Text);
        }

        string[] Card(string namePrefix)
        {
            return File.ReadAllLines(Assert.Single(Directory.GetFiles(dir, namePrefix + "_?????.vcf")));
        }
    }
}
