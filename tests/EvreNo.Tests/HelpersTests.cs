/*
 * Exercises EvreNo's helpers with xUnit: watch-mode interval text, the text log, saving a raw
 * recording, movement detection between frames, and the YouTube upload with its refusals. Tests
 * that write files first get a fresh folder under the temp path from NewFolder. The movement test
 * feeds frames to Imaging.ProcessImage in a fixed order, because each result depends on the frame
 * before. The log test changes the process-wide current folder and puts it back in finally.
 */
using System;
using System.Drawing;
using System.IO;
using EvreNo.Helpers;
using Xunit;

namespace EvreNo.Tests
{
    public class HelpersTests
    {
        [Theory]
        [InlineData("5 S", 5)]
        [InlineData("2 M", 120)]
        [InlineData("3 H", 10800)]
        [InlineData("1 D", 86400)]
        public void WatchModeIntervalTextIsReadInSeconds(string interval, int seconds)
        {
            // The text is a count, a space and a unit letter; for example "3 H" gives 3 × 3600 =
            // 10800 seconds.
            Assert.Equal(seconds, Helpers.Convert.FromStringInterval(interval));
        }

        [Fact]
        public void LogAppendsOnlyToAnExistingLogFile()
        {
            string folder = NewFolder();
            string before = Environment.CurrentDirectory;
            try
            {
                // The test writes to "log.txt" relative to the current folder, so switching to an
                // empty folder means no log file exists yet, and the first write must not create
                // one.
                Environment.CurrentDirectory = folder;
                Log.Write("not kept");
                Assert.False(File.Exists("log.txt"));

                // The handle from File.Create is closed at once so Log.Write can open the file.
                File.Create("log.txt").Close();
                Log.Write("camera started");
                Log.Write("camera stopped");
                string[] lines = File.ReadAllLines("log.txt");
                Assert.Equal(2, lines.Length);
                // Only the ": " and the message at the end of each line are checked; whatever
                // comes before them may vary.
                Assert.EndsWith(": camera started", lines[0]);
                Assert.EndsWith(": camera stopped", lines[1]);
            }
            finally
            {
                Environment.CurrentDirectory = before;
            }
        }

        [Fact]
        public void RawSaveCopiesTheRecording()
        {
            string folder = NewFolder();
            string recording = Path.Combine(folder, "temp.avi");
            File.WriteAllBytes(recording, new byte[] { 1, 2, 3, 4 });
            string saved = Path.Combine(folder, "clip.avi");

            Assert.True(Helper.SaveRawFileTo(recording, saved));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(saved));
            // The recording must still be there afterwards, so the save copies rather than moves.
            Assert.True(File.Exists(recording));
        }

        [Fact]
        public void MovementIsAChangeFromTheFrameBefore()
        {
            using (Bitmap dark = Filled(Color.Black))
            using (Bitmap alsoDark = Filled(Color.FromArgb(10, 10, 10)))
            using (Bitmap lit = Filled(Color.Black))
            {
                // White covers 80×60 of the 320×240 frame, one sixteenth of its area. The
                // near-black frame before it differs too little to count as movement, but this one
                // counts. The same frame passed again shows no change.
                using (Graphics g = Graphics.FromImage(lit)) g.FillRectangle(Brushes.White, 0, 0, 80, 60);

                Assert.False(Imaging.ProcessImage(dark));
                Assert.False(Imaging.ProcessImage(alsoDark));
                Assert.True(Imaging.ProcessImage(lit));
                Assert.False(Imaging.ProcessImage(lit));
            }
        }

        [Fact]
        public void YouTubeUploadTellsWhereTheVideoIs()
        {
            string clip = Path.Combine(NewFolder(), "clip.wmv");
            File.WriteAllBytes(clip, new byte[] { 1, 2 });

            string result = new YouTube("key").CheckandUpload("Title", "Description", "camera", "user", "secret", true, clip);

            const string uploaded = "Your video has been uploaded: ";
            Assert.StartsWith(uploaded, result);
            // The text after the fixed prefix is read back as a URI and turned into a local path,
            // so the copy's bytes can be compared with the clip's.
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(new Uri(result.Substring(uploaded.Length)).LocalPath));
        }

        [Fact]
        public void YouTubeUploadIsRefusedWithoutPasswordOrFile()
        {
            string clip = Path.Combine(NewFolder(), "clip.wmv");
            YouTube youTube = new YouTube("key");

            // The first call has neither a password nor a file at clip, and gets the password
            // message, so the password is checked before the file. The second call gives a
            // password but still no file.
            Assert.Equal("Please enter your YouTube password.", youTube.CheckandUpload("Title", "", "", "user", "", true, clip));
            Assert.Equal("The saved video " + clip + " could not be found.", youTube.CheckandUpload("Title", "", "", "user", "secret", true, clip));
        }

        /// <summary>
        /// Makes a 320×240 frame in one colour; the caller disposes it.
        /// </summary>
        private static Bitmap Filled(Color color)
        {
            Bitmap frame = new Bitmap(320, 240);
            using (Graphics g = Graphics.FromImage(frame)) g.Clear(color);
            return frame;
        }

        private static string NewFolder()
        {
            // A new GUID as the folder name keeps each test's files apart from the others.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
