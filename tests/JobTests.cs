/*
 * Runs the dialogs and the settings store end to end. Each test gets a fresh SQLite file, sets
 * GblVal's maps and host name, then opens frmProgress or frmProgresssettings modally. It then
 * checks the setenv and setvar lines DLLWraper printed, and what loadSettings reads back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using iutility;
using Xunit;

// The tests share GblVal's statics and the one main window.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValbeVik.Tests
{
    public class JobTests
    {
        public JobTests()
        {
            // A new random database path per test keeps saved rows from one test out of the next;
            // Open creates both tables on first use.
            GblVal.DatabasePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            // With CAD_TEXTSTYLES cleared, GetTextStyleList returns only Standard unless a test
            // sets the variable again.
            Environment.SetEnvironmentVariable("CAD_TEXTSTYLES", null);
            // The window is created once, and every later getInstance call returns this same form.
            frmMain.getInstance();
        }

        // Runs frmProgresssettings to OK and gives what the host stand-in printed meanwhile.
        private static string RunSettings()
        {
            StringWriter host = new StringWriter();
            TextWriter console = Console.Out;
            // Redirecting Console.Out captures each line DLLWraper writes for an environment or
            // system variable.
            Console.SetOut(host);
            try
            {
                Assert.Equal(DialogResult.OK, new frmProgresssettings().ShowDialog());
            }
            finally
            {
                // Restored in finally so that a failed assertion doesn't leave later tests writing
                // into this capture.
                Console.SetOut(console);
            }
            return host.ToString();
        }

        [Fact]
        public void CreatingTheEnvironmentSavesTheCurrentProperties()
        {
            GblVal.AppInit = false;
            GblVal.CurrentProperties = new DataMap { { "TTEXTHOJD", "Texthöjd 2,5 mm" }, { "TLTSCALEFACTOR", "10" }, { "TTEXTSTYLE", "Arial" } };
            Assert.Equal(DialogResult.OK, new frmProgress().ShowDialog());
            Assert.True(GblVal.AppInit);
            // An equal map read back means every entry of CurrentProperties was written to the
            // store.
            Assert.Equal(GblVal.CurrentProperties, IxdeRoTELESettingsBL.loadSettings("CurrentProperties"));
        }

        [Fact]
        public void AFailedSaveStillClosesTheDialog()
        {
            // The folder in this path is never created, so opening the database fails; the dialog
            // must still return OK, because saveCurrentSettings sets ThreadCompleted in its
            // finally block.
            GblVal.DatabasePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "IxdeRoTELE.db");
            GblVal.CurrentProperties = new DataMap { { "TLTSCALEFACTOR", "10" } };
            Assert.Equal(DialogResult.OK, new frmProgress().ShowDialog());
        }

        [Fact]
        public void WhatIsSavedIsWhatTheStartLoadsBack()
        {
            IxdeRoTELESettingsBL.saveCurrentSettings(new DataMap { { "TTEXTSTYLE", "Arial" }, { "TLTSCALEFACTOR", "10" } });
            // INSERT OR REPLACE on the Name key overwrites TTEXTSTYLE and keeps TLTSCALEFACTOR
            // from the first save.
            IxdeRoTELESettingsBL.saveCurrentSettings(new DataMap { { "TTEXTSTYLE", "ISO" } });
            Assert.Equal(new DataMap { { "TTEXTSTYLE", "ISO" }, { "TLTSCALEFACTOR", "10" } }, IxdeRoTELESettingsBL.loadSettings("CurrentProperties"));
            // Saving writes only to CurrentProperties; the IxdeRoTELE table exists but stays
            // empty.
            Assert.Empty(IxdeRoTELESettingsBL.loadSettings("IxdeRoTELE"));
        }

        [Fact]
        public void ApplyingTheSettingsOnZwcadSetsTheTextInTheHost()
        {
            GblVal.ParentModuleName = "zwcad";
            GblVal.IxdeRoTELEDataMap = new DataMap { { "TELEReferencsbeteckning", "=A1" }, { "TDEKB", "K1" } };
            GblVal.CurrentProperties = new DataMap { { "TTEXTHOJD", "Texthöjd 2,5 mm" }, { "TLTSCALEFACTOR", "10" }, { "TTEXTSTYLE", "Missing" } };
            int uiThread = Environment.CurrentManagedThreadId, cursorThread = 0;
            // Records which thread changes the main window's cursor; the assertion below requires
            // the UI thread.
            frmMain.getInstance().CursorChanged += (sender, e) => cursorThread = Environment.CurrentManagedThreadId;
            string host = RunSettings();
            Assert.Equal(uiThread, cursorThread);
            // The value =A1 is passed as is, so it prints right after the name's own '='
            // separator.
            Assert.Contains("setenv TELEReferencsbeteckning==A1", host);
            Assert.Contains("setenv TDEKB=K1", host);
            // Height 2.5 from "Texthöjd 2,5 mm" times scale 10 gives TEXTSIZE 25.
            Assert.Contains("setvar TEXTSIZE=25", host);
            // "Missing" is not among the drawing's styles, so TEXTSTYLE falls back to Standard
            // while the environment keeps the chosen name.
            Assert.Contains("setvar TEXTSTYLE=Standard", host);
            Assert.Contains("setenv TTEXTSTYLE=Missing", host);
            // The parsed height is saved as THDTEXT in invariant form, with a point.
            Assert.Equal("2.5", IxdeRoTELESettingsBL.loadSettings("CurrentProperties")["THDTEXT"]);
        }

        [Fact]
        public void AStyleTheDrawingHasIsSetAndACommaScaleIsANumber()
        {
            Environment.SetEnvironmentVariable("CAD_TEXTSTYLES", "ISO;Arial");
            GblVal.ParentModuleName = "BCAD";
            GblVal.CurrentProperties = new DataMap { { "TTEXTHOJD", "Texthöjd 2,5 mm" }, { "TLTSCALEFACTOR", "0,5" }, { "TTEXTSTYLE", "arial" } };
            string host = RunSettings();
            // Scale "0,5" is read as 0.5, so 2.5 × 0.5 gives 1.25.
            Assert.Contains("setvar TEXTSIZE=1.25", host);
            // "arial" matches the drawing's Arial regardless of case and is set as written; BCAD
            // in capitals still counts as a text-setting host.
            Assert.Contains("setvar TEXTSTYLE=arial", host);
        }

        [Fact]
        public void AnotherHostGetsNoTextSettingsButTheMapIsSaved()
        {
            GblVal.ParentModuleName = string.Empty;
            GblVal.CurrentProperties = new DataMap { { "TTEXTHOJD", "Texthöjd 2,5 mm" }, { "TLTSCALEFACTOR", "10" } };
            string host = RunSettings();
            // With no host name, no system variable is set and no TTEXT entry reaches the
            // environment, yet the whole map is still saved.
            Assert.DoesNotContain("setvar", host);
            Assert.DoesNotContain("TTEXT", host);
            Assert.Equal(GblVal.CurrentProperties, IxdeRoTELESettingsBL.loadSettings("CurrentProperties"));
        }
    }
}
